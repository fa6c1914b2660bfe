// Stand-in for ICSharpCode.Core.Condition, ConditionFailedAction and IConditionEvaluator: a named
// condition of a codon, tested by the evaluator that an add-in file registers under that name.
namespace ICSharpCode.Core
{
    using System;
    using System.Collections.Generic;

    public enum ConditionFailedAction
    {
        Nothing,
        Exclude,
        Disable
    }

    public interface IConditionEvaluator
    {
        /// <summary>Tests the condition; an evaluator may set condition.Action to say what a failure does.</summary>
        bool IsValid(object caller, Condition condition);
    }

    public class Condition
    {
        private readonly string name;
        private readonly Properties properties;

        public Condition(string name, Properties properties)
        {
            this.name = name;
            this.properties = properties;
            string action = properties["action"];
            Action = action == null ? ConditionFailedAction.Exclude
                : (ConditionFailedAction)Enum.Parse(typeof(ConditionFailedAction), action, true);
        }

        public string Name
        {
            get { return name; }
        }

        public Properties Properties
        {
            get { return properties; }
        }

        public ConditionFailedAction Action { get; set; }

        /// <summary>Nothing when every condition holds, else the action of the first that fails.</summary>
        public static ConditionFailedAction GetFailedAction(IEnumerable<Condition> conditions, object caller)
        {
            foreach (Condition condition in conditions)
            {
                IConditionEvaluator evaluator;
                if (!AddInTree.ConditionEvaluators.TryGetValue(condition.Name, out evaluator))
                    throw new KeyNotFoundException("No add-in registers the condition " + condition.Name);
                if (!evaluator.IsValid(caller, condition))
                    return condition.Action;
            }
            return ConditionFailedAction.Nothing;
        }
    }
}
