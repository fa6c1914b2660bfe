/*
 * Provides the queue list view and follows the same pattern as the host view. The constructor
 * registers the view as QueueView on the HostInfoManager singleton, and a QueueViewControl is
 * created as its content. Select runs the base selection, shows the control, then fires an
 * asynchronous "HOST_UPDATE_QUEUE" event. Unlike the host view, it leaves the manager's search
 * criteria untouched.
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
	public class QueueManagerView : DefaultHostManagerView
	{
		public QueueManagerView() : base()
		{
			// A later-constructed QueueManagerView replaces this reference on the manager.
			HostInfoManager.Instance.QueueView = this;
		}
		
        protected override void CreateContentView()
        {
			control = new QueueViewControl();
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
        #endregion Public Properties
		
		
		#region Public Methods
        public override void Select(Properties quickViewProperties)
        {
            // Important to be on top
            //
            base.Select(quickViewProperties);
	
			// The selection properties, which may be null, pass straight to the control without
			// being read here.
			control.ShowView(quickViewProperties);
			
            // Notify manager screens
            //
            EventManagerFactory.GetEventManager().FireAsynchronizedEvent(
                "HOST_UPDATE_QUEUE", 
                this, 
                new GlobalEventArgs("HOST_UPDATE_QUEUE"));
        }
		
		public override bool IsRemoveFromViewEnabled
		{
			get
			{
				try
				{
					// The queue evaluator is given the same "Host_RemoveFromView" condition name
					// that the host view uses.
					QueueRemoveFromViewConditionEvaluator evaluator = new QueueRemoveFromViewConditionEvaluator();
			
					// Tool bar and menu items are not subject to action, therefore
					// only run evaluator for visibility purpose
					//
					return evaluator.IsValid(null, new ICSharpCode.Core.Condition("Host_RemoveFromView", new Properties()));
				}
				catch(Exception ex)
				{
					logger.Debug("QueueManagerView.IsRemoveFromViewEnabled", ex);
				}
				
				// Any evaluator exception is logged at debug level and disables removal.
				return false;
			}
		}
		#endregion Public Methods
		
		#region Members
		internal static ILog logger = LogManager.GetLogger("fenvevo.log");
		#endregion Members
	}
}
