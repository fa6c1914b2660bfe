/*
 * Lazily builds the grid control behind the host-info manager views and forwards selection,
 * quick-view, toolbar and export requests from the workbench to it. A subclass supplies the grid
 * by overriding CreateContentView, which must assign the protected control field. The base class
 * runs that hook on the first ContentView read or on Select, but never while a creation is already
 * running. Refresh states and commands are built fresh on each call. DriverManagerView registers
 * itself with HostInfoManager when constructed, builds a DriverViewControl and raises a
 * driver-update event on each quick-view selection.
 */
namespace Fenvevo.Host.Applications.HostInfo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ICSharpCode.Core;
    using Fenvevo.Core.Services.Messaging;
    using Fenvevo.Host.Applications.HostInfo.Gui;
    using Fenvevo.Host.Applications.HostInfo.Resources;
    using Fenvevo.Core.Workbench;

    /// <summary>
    /// Base for the host-info views. Members that check control for null return an empty or neutral
    /// result before the grid exists; the others call straight into the grid.
    /// </summary>
    public class DefaultHostManagerView : DefaultManagerView
    {
        /// <summary>
        /// DriverManagerView declares its own static field with this name, which hides this one
        /// inside that class.
        /// </summary>
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// Assigned only by a subclass's CreateContentView. It stays null until the first
        /// ContentView read or Select, and a null value is what triggers creation.
        /// </summary>
        protected BaseViewControl control = null;

        #region Override DefaultManagerView
        /// <summary>
        /// Returns the same grid after the first read. During a creation in progress it returns the
        /// still-null field instead of recursing. The setter discards its value, so the grid can
        /// only come from CreateContentView.
        /// </summary>
        public override Control ContentView
        {
            get
            {
                if (control == null && !creatingContent)
                {
                    CreateContentOnce();
                }
                return control;
            }
            set
            {
            }
        }

        /// <summary>
        /// Subclasses must assign control here; otherwise ContentView keeps returning null and
        /// every later read tries again.
        /// </summary>
        protected virtual void CreateContentView()
        {

        }

        // On Mono the grid binds its table while it is created, and its selection event asks the
        // active view for this content again: that call gets null instead of creating another grid.
        private bool creatingContent = false;

        /// <summary>
        /// The finally block lowers the flag even when creation throws, so one failed attempt does
        /// not leave ContentView returning null for good.
        /// </summary>
        private void CreateContentOnce()
        {
            creatingContent = true;
            try
            {
                CreateContentView();
            }
            finally
            {
                creatingContent = false;
            }
        }

        /// <summary>Whether the grid control exists yet (HostInfoManager refreshes only existing views on their thread).</summary>
        internal bool HasContent
        {
            get { return control != null; }
        }

        /// <summary>
        /// Before the grid exists this returns a new empty list, so callers can enumerate it
        /// without a null check.
        /// </summary>
        public override List<string> SelectedItemIds
        {
            get
            {
                if (control == null)
                {
                    return new List<string>();
                }
                return control.GetSelectedItemIds();
            }
        }

        /// <summary>
        /// Reads the count directly from the grid, so the grid must already have been created by
        /// ContentView or Select.
        /// </summary>
        public override int SelectedItemCount
        {
            get
            {
                return control.GetSelectedItemCount();
            }
        }

        /// <summary>
        /// Host views report empty search, filter and quick-search criteria.
        /// </summary>
        public override string DisplaySearchCriteria
        {
            get { return string.Empty; }
        }

        public override string DisplayItemsCriteria
        {
            get { return string.Empty; }
        }

        public override string QuickSearchCriteria
        {
            get { return string.Empty; }
        }

        public override string QuickSearchText
        {
            get { return string.Empty; }
        }

        public override int DisplayItemTotalCount
        {
            get
            {
                return control.GetDisplayItemTotalCount();
            }
        }



        public override void SelectAll()
        {
            control.SelectAll();
        }

        public override void FocusQuickSearch()
        {
            control.FocusQuickSearch();
        }

        /// <summary>
        /// Only makes sure the grid exists; DriverManagerView calls this first and then shows the
        /// quick view on control.
        /// </summary>
        public override void Select(Properties quickViewProperties)
        {
            if (control == null)
            {
                CreateContentOnce();
            }
        }

        public override Properties AddQuickView(int nQVType)
        {
            return control.AddQV(nQVType);
        }

        public override bool DeleteQuickView(Properties quickViewProperties)
        {
            return control.DeleteQV(quickViewProperties);
        }

        public override Properties UpdateQuickView(int nQVType)
        {
            return control.UpdateQV(nQVType);
        }

        public override void UpdateToolbar()
        {
            control.UpdateToolbar();
        }

        public override void AddItemsToQV(QuickView qv)
        {
            control.AddItemsToQV(qv);
        }

        /// <summary>
        /// Accepts a drop only onto this same view, through an exact, case-sensitive id match; a
        /// null target gives false.
        /// </summary>
        public override bool SupportDrop(string targetViewId)
        {
            return ViewId.Equals(targetViewId);
        }

        /// <summary>
        /// Ignored before the grid exists, as are ShowSelectionString and RemoveFromView below.
        /// </summary>
        public void SetSelectedItems(List<string> ids)
        {
            if (control != null)
            {
                control.SetSelectedItems(ids);
            }
        }

        public void ShowSelectionString()
        {
            if (control != null)
            {
                control.ShowSelectionString();
            }
        }

        /// <summary>
        /// With no grid this returns an empty string, and ExportHost then writes that empty text to
        /// its target file.
        /// </summary>
        public string ExportViewXml()
        {
            if (control != null)
            {
                return control.ExportToXml();
            }
            return "";
        }

        public string ExportViewCsv(string delimeter)
        {
            if (control != null)
            {
                return control.ExportToCsv(delimeter);
            }
            return "";
        }
        #endregion

        #region RemoveFromView
        public void RemoveFromView()
        {
            if (control != null)
            {
                control.RemoveFromView();
            }
        }

        #endregion RemoveFromView

        #region RefreshHdqAllCommand
        /// <summary>
        /// Recomputed on every read, passing this view as caller and an unnamed condition with
        /// empty properties.
        /// </summary>
        public override bool IsRefreshAllEnabled
        {
            get
            {
                HostInfoConditionEvaluator hivf = new HostInfoConditionEvaluator();
                return hivf.IsValid(this, new Condition(string.Empty, new Properties()));
            }
        }
        /// <summary>
        /// Creates a new command each time and runs it; the view passes no state to it.
        /// </summary>
        public override void RefreshAllCommand()
        {
            RefreshHdqAllCommand cmd = new RefreshHdqAllCommand();
            cmd.Run();
        }

        #endregion RefreshHdqAllCommand

        #region RefreshHdqCommand
        public override bool IsRefreshEnabled
        {
            get
            {
                HdqSelectedExcludeConditionEvaluator hivf = new HdqSelectedExcludeConditionEvaluator();
                return hivf.IsValid(this, new Condition(string.Empty, new Properties()));
            }
        }
        public override void RefreshCommand()
        {
            RefreshHdqCommand cmd = new RefreshHdqCommand();
            cmd.Run();
        }

        #endregion RefreshHdqCommand

        #region RemoveFromViewCommand
        public override void RemoveFromViewCommand()
        {
            this.RemoveFromView();
        }

        #endregion RemoveFromViewCommand
    }

    /// <summary>
    /// Driver list view that owns a DriverViewControl.
    /// </summary>
    public class DriverManagerView : DefaultHostManagerView
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");

        public DriverManagerView()
        {
            // Each construction overwrites HostInfoManager.Instance.DriverView, so the manager
            // sees the most recently created instance.
            HostInfoManager.Instance.DriverView = this;
        }

        protected override void CreateContentView()
        {
            control = new DriverViewControl();
        }

        #region Override defaultview image
        /// <summary>
        /// Manual and default views share the Host image; only dynamic views use Dynamic_Host.
        /// </summary>
        public override Image ManualViewImage
        {
            get { return ImageResource.Host; }
        }
        public override Image DynamicViewImage
        {
            get { return ImageResource.Dynamic_Host; }
        }
        public override Image DefaultViewImage
        {
            get { return ImageResource.Host; }
        }
        #endregion

        public override void Select(Properties quickViewProperties)
        {
            // base.Select creates the grid if needed, so control can be used on the next line. The
            // update event is fired asynchronously after the view is shown, with this view as
            // sender.
            base.Select(quickViewProperties);
            control.ShowView(quickViewProperties);
            EventManagerFactory.GetEventManager().FireAsynchronizedEvent("HOST_UPDATE_DRIVER", this, new GlobalEventArgs("HOST_UPDATE_DRIVER"));
        }

        #region RemoveFromView
        public override bool IsRemoveFromViewEnabled
        {
            get
            {
                // Uses a null caller and the Host_RemoveFromView condition. An exception from the
                // evaluator is logged at debug level and reported as false.
                try
                {
                    DriverRemoveFromViewConditionEvaluator conditionEvaluator = new DriverRemoveFromViewConditionEvaluator();
                    return conditionEvaluator.IsValid(null, new Condition("Host_RemoveFromView", new Properties()));
                }
                catch (Exception err)
                {
                    logger.Debug("DriverManagerView.IsRemoveFromViewEnabled", err);
                }
                return false;
            }
        }

        #endregion RemoveFromView
    }
}
