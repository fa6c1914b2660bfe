using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo
{
	/// <summary>
	/// Condition Evaluator to enable features only when the Host feature is installed.
	/// For example Host and Driver Information menus in main menu will be hidden if the Host feature is not installed.
	/// </summary>
	public sealed class HostInstalledConditionEvaluator : IConditionEvaluator
	{
		/// <summary>
		/// A missing "Host" feature hides the item entirely with Exclude. A failed workspace
		/// condition only disables it. The feature check runs first, so an uninstalled feature
		/// always hides the item.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{            		
			if(!Configuration.FeaturesInstalled.Contains("Host")) {
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}

			// The failed action is set after the inner evaluator returns, so Disable overrides
			// whatever action the inner evaluator set.
			WorkspaceConditionEvaluator workspaceConditionEvaluator = new WorkspaceConditionEvaluator();
			if(!workspaceConditionEvaluator.IsValid(caller, condition)){
				condition.Action = ConditionFailedAction.Disable;
				return false;
			}
			
			condition.Action = ConditionFailedAction.Nothing;
			return true;
		}
	}
	
	/// <summary>
	/// Condition Evaluator to hide Host pages menu command when not available.
	/// </summary>
	public sealed class HostInfoConditionEvaluator : IConditionEvaluator
	{
		/// <summary>
		/// A failed workspace check disables the item. No active view, or an active view that is
		/// not a DefaultHostManagerView, hides it.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			WorkspaceConditionEvaluator workspaceConditionEvaluator = new WorkspaceConditionEvaluator();
			if(!workspaceConditionEvaluator.IsValid(caller, condition)){
				condition.Action = ConditionFailedAction.Disable;
				return false;
			}

			// Checking for null first makes the view checks below safe to run; callers such as the
			// selection evaluator rely on a valid view once this returns true.
			if(WorkbenchForm.Instance.ActiveManagerView == null){
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
			
			if(!(WorkbenchForm.Instance.ActiveManagerView is DefaultHostManagerView)) {
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
			
			condition.Action = ConditionFailedAction.Nothing;
			return true;
		}
	}
	
	/// <summary>
	/// Condition Evaluator to hide Exclude host command when no Host page is available.
	/// </summary>
	public sealed class HostInfoExcludeConditionEvaluator : IConditionEvaluator
	{
		/// <summary>
		/// Same checks as the host info evaluator, except that a failed workspace check hides the
		/// item instead of disabling it.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{	
			WorkspaceConditionEvaluator workspaceConditionEvaluator = new WorkspaceConditionEvaluator();
			if(!workspaceConditionEvaluator.IsValid(caller, condition)){
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
			
			if(WorkbenchForm.Instance.ActiveManagerView == null){
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
		
			if(!(WorkbenchForm.Instance.ActiveManagerView is DefaultHostManagerView)) {
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
			
			condition.Action = ConditionFailedAction.Nothing;
			return true;
		}
	}

	/// <summary>
	/// Condition Evaluator to disable Refresh menu command when there's no item is selected
	/// </summary>
	public sealed class HdqSelectedExcludeConditionEvaluator : IConditionEvaluator
	{
		/// <summary>
		/// Any failure of the host info evaluator is turned into Exclude, overriding its Disable. A
		/// valid view with nothing selected disables the item instead of hiding it.
		/// </summary>
		public bool IsValid(object caller, Condition condition)
		{
			HostInfoConditionEvaluator hostInfoConditionEvaluator = new HostInfoConditionEvaluator();
			if(!hostInfoConditionEvaluator.IsValid(caller, condition)){
				condition.Action = ConditionFailedAction.Exclude;
				return false;
			}
			
			// ActiveManagerView is not null here, because the host info evaluator returned true
			// only after its null check.
			if(WorkbenchForm.Instance.ActiveManagerView.SelectedItemCount > 0){
				condition.Action = ConditionFailedAction.Nothing;
				return true;
			}
			
			condition.Action = ConditionFailedAction.Disable;
			return false;
		}
	}
}
