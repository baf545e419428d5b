/*
 * Stores a value operation, which either sets a number or raises or lowers it, aimed at the value
 * identified by ValueID. Clone makes an independent copy, and the description shows only the
 * operation kind.
 */
using System;
namespace DaldeTix.Data
{
    public class ValueAction : ActionBase
    {
        public enum ValueActionType
        {
            SetValue,
            Increase,
            Decrease
        }
        public ValueActionType ActionType = ValueActionType.SetValue;
        public ObjectID ValueID = new ObjectID();
        public int Value;
        public override ActionBase Clone()
        {
            ValueAction newValueAction = new ValueAction();
            newValueAction.BaseCopy(this);
            newValueAction.ActionType = ActionType;
            // When ValueID is null, the clone keeps its own newly constructed ObjectID instead of
            // becoming null.
            if (ValueID != null)
            {
                newValueAction.ValueID = ValueID.Clone();
            }
            newValueAction.Value = Value;
            return newValueAction;
        }
        public override string GetDescription()
        {
            // Value is not included; for example, Increase gives "Value Action Increase".
            return string.Format("Value Action {0}", ActionType);
        }
        public override string[] GetItemStrings()
        {
            return new string[] { Name, "Value Action", GetDescription(), Comments };
        }
        public override CommOp.Data.BaseData Copy()
        {
            return Clone();
        }
    }
}
