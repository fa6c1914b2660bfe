/*
 * Provides the host list view. The constructor registers the view on the shared HostInfoManager
 * singleton, and a HostViewControl is created as its content. Search and Select first write the
 * search criteria to that singleton. They then fire an asynchronous "HOST_UPDATE_HOST" event, so
 * listening screens can read the new criteria. Select runs the base selection first, then updates
 * the criteria, shows the control and notifies. IsRemoveFromViewEnabled turns the remove-from-view
 * evaluator's answer into a plain yes or no.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ICSharpCode.Core;

using log4net;

using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workbench;

using Fenvevo.Host.Applications.HostInfo.Gui;

namespace Fenvevo.Host.Applications.HostInfo
{
	public class HostManagerView : DefaultHostManagerView
	{
		public HostManagerView() : base()
		{
			// Registration happens per instance, so a later HostManagerView replaces the reference
			// held by the manager.
			HostInfoManager.Instance.HostView = this;
		}

        /// <summary>
        /// Called by the base view to supply the content control that Select later drives through
        /// ShowView.
        /// </summary>
        protected override void CreateContentView()
        {
			control = new HostViewControl();
        }

		#region Public Properties

        public override Image ManualViewImage 
        {
            get
            {
                return Resources.ImageResource.Host;
            }
        }

        public override Image DynamicViewImage 
        {
            get
            {
                return Resources.ImageResource.Dynamic_Host;
            }
        }

        public override Image DefaultViewImage 
        {
            get
            {
                return Resources.ImageResource.Host;
            }
        }
		
        public override void Search(string sSearchCriteria)
        {
			// The criteria must be stored before the event fires, because event handlers read
			// AdvancedSearchCriteria from the manager rather than from the event arguments.
			HostInfoManager.Instance.AdvancedSearchCriteria = sSearchCriteria;
			WorkbenchForm.Instance.SetQuickViewChanged(true);
			
            EventManagerFactory.GetEventManager().FireAsynchronizedEvent(
                "HOST_UPDATE_HOST", 
                this, 
                new GlobalEventArgs("HOST_UPDATE_HOST"));
		}
		
		public override string SearchCriteria
		{
			get
			{
				return HostInfoManager.Instance.AdvancedSearchCriteria;
			}
		}
        #endregion Public Properties
		#region Public Methods
        public override void Select(Properties quickViewProperties)
        {
            // Important to be on top
            //
            base.Select(quickViewProperties);

            // A null selection clears the criteria to an empty string instead of keeping the
            // previous search.
            if (quickViewProperties == null)
            {
                HostInfoManager.Instance.AdvancedSearchCriteria = string.Empty;
            }
            else
            {
                HostInfoManager.Instance.AdvancedSearchCriteria = quickViewProperties["Criteria"];
            }
			
			// The control is shown before the event fires, so listeners act on a view that already
			// reflects the selection.
			control.ShowView(quickViewProperties);
			
            // Notify manager screens
            //
            EventManagerFactory.GetEventManager().FireAsynchronizedEvent(
                "HOST_UPDATE_HOST", 
                this, 
                new GlobalEventArgs("HOST_UPDATE_HOST"));
        }
		
		public override bool IsRemoveFromViewEnabled
		{
			get
			{
				try
				{
					HostRemoveFromViewConditionEvaluator evaluator = new HostRemoveFromViewConditionEvaluator();
			
					// Tool bar and menu items are not subject to action, therefore
					// only run evaluator for visibility purpose
					//
					return evaluator.IsValid(null, new ICSharpCode.Core.Condition("Host_RemoveFromView", new Properties()));
				}
				catch(Exception ex)
				{
					logger.Debug("HostManagerView.IsRemoveFromViewEnabled", ex);
				}
				
				// Reached only when the evaluator throws; the remove action is then treated as
				// disabled.
				return false;
			}
		}
		#endregion Public Methods
		
		
		#region Members
		internal static ILog logger = LogManager.GetLogger("fenvevo.log");
		#endregion Members
	}
}
