// Stand-in for the workbench's view contracts (Fenvevo.Core.Workbench.IManagerView,
// DefaultManagerView, QuickView): a manager view shows its content in the workbench and is filtered
// by the quick view the user selects.
namespace Fenvevo.Core.Workbench
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ICSharpCode.Core;

    public interface IManagerView
    {
        /// <summary>The id of the view's codon in the add-in file.</summary>
        string ViewId { get; set; }

        string ViewName { get; set; }

        Control ContentView { get; set; }

        /// <summary>Shows the items of the quick view; null shows all.</summary>
        void Select(Properties quickViewProperties);

        /// <summary>Number of items the view shows.</summary>
        int DisplayItemTotalCount { get; }

        /// <summary>Names of the columns the view's data has.</summary>
        ICollection<string> Data { get; }

        /// <summary>Ids of the items selected in the view.</summary>
        List<string> SelectedItemIds { get; }

        int SelectedItemCount { get; }
    }

    public abstract class DefaultManagerView : IManagerView
    {
        public string ViewId { get; set; }

        public string ViewName { get; set; }

        public virtual Control ContentView { get; set; }

        public virtual void Select(Properties quickViewProperties)
        {
        }

        // What the workbench asks of the active view (selection, quick views, search, toolbar
        // commands); a view overrides what it supports.
        public virtual List<string> SelectedItemIds { get { return new List<string>(); } }

        public virtual int SelectedItemCount { get { return 0; } }

        public virtual string DisplaySearchCriteria { get { return string.Empty; } }

        public virtual string DisplayItemsCriteria { get { return string.Empty; } }

        public virtual string QuickSearchCriteria { get { return string.Empty; } }

        public virtual string QuickSearchText { get { return string.Empty; } }

        public virtual int DisplayItemTotalCount { get { return 0; } }

        public virtual ICollection<string> Data { get { return new List<string>(); } }

        public virtual void SelectAll() { }

        public virtual void FocusQuickSearch() { }

        /// <summary>The properties of a new quick view of the type (1 dynamic, 2 manual) from what the view shows.</summary>
        public virtual Properties AddQuickView(int nQVType) { return null; }

        public virtual bool DeleteQuickView(Properties quickViewProperties) { return true; }

        public virtual Properties UpdateQuickView(int nQVType) { return null; }

        public virtual void UpdateToolbar() { }

        public virtual void AddItemsToQV(QuickView qv) { }

        public virtual bool SupportDrop(string targetViewId) { return false; }

        public virtual bool IsRefreshAllEnabled { get { return false; } }

        public virtual void RefreshAllCommand() { }

        public virtual bool IsRefreshEnabled { get { return false; } }

        public virtual void RefreshCommand() { }

        public virtual bool IsRemoveFromViewEnabled { get { return false; } }

        public virtual void RemoveFromViewCommand() { }

        public virtual Image ManualViewImage { get { return null; } }

        public virtual Image DynamicViewImage { get { return null; } }

        public virtual Image DefaultViewImage { get { return null; } }

        public virtual void Search(string sSearchCriteria) { }

        public virtual string SearchCriteria { get { return string.Empty; } }
    }

    /// <summary>Holds while a workspace is open.</summary>
    public class WorkspaceConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            return Fenvevo.Core.Services.Configuration.Configuration.WorkspaceDirectory != null;
        }
    }

    /// <summary>Holds when a manual quick view is selected and the active view has a selection; a view's selection
    /// is not read before its content exists.</summary>
    public class RemoveFromViewConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            WorkbenchForm workbench = WorkbenchForm.Instance;
            DefaultManagerView view = workbench == null ? null : workbench.ActiveManagerView as DefaultManagerView;
            return view != null && workbench.SelectedQuickView != null && workbench.SelectedQuickView.ViewType == 2
                && workbench.ActiveContent != null && view.SelectedItemCount > 0;
        }
    }

    public class QuickView
    {
        public QuickView(string viewName, Properties properties, IManagerView managerView)
        {
            ViewName = viewName;
            Properties = properties;
            ManagerView = managerView;
        }

        public string ViewName { get; set; }

        public Properties Properties { get; private set; }

        public IManagerView ManagerView { get; private set; }

        /// <summary>The id the workbench gave the quick view when it was added (its "Id" property).</summary>
        public string Id
        {
            get { return Properties["Id"]; }
        }

        /// <summary>1 dynamic (an advanced search), 2 manual (a list of ids): the "Type" the view stored.</summary>
        public int ViewType
        {
            get { return Properties["Type"] == null ? 0 : int.Parse(Properties["Type"]); }
        }
    }
}
