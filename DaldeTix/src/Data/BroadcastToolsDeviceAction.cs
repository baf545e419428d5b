/*
 * Describes one configured command for a Broadcast Tools device, holding the unit number, input,
 * panel-lock flag and the chosen action kind. Clone builds an independent copy, and GetDescription
 * turns the action and its parameters into a readable line. GetItemStrings packs the name, a type
 * label, that description and the comments into the row shown for the action, and Copy simply
 * returns Clone.
 */
#region Using directives


#endregion using directives

namespace DaldeTix.Data
{
    public class BroadcastToolsDeviceAction : ActionBase
    {
        /// <summary>
        /// Input number used by TurnOnInput; a value of 5 or more is described as a mute rather
        /// than as an input.
        /// </summary>
        public int Input = 1;
        public int UnitID = 0;
        public bool LockPanel = true;

        public enum enumBroadcastToolsAction
        {
            TurnOnInput,
            MuteOutput,
            LockPanel,
            GetSilenceSensorStatus,
            GetPIPStatus,
            Null
        }

        /// <summary>
        /// Defaults to Null, so a newly created action describes itself as "Null" until a kind is
        /// chosen.
        /// </summary>
        public enumBroadcastToolsAction Action = enumBroadcastToolsAction.Null;

        public override ActionBase Clone()
        {
            BroadcastToolsDeviceAction newBroadcastToolsDeviceAction = new BroadcastToolsDeviceAction();

            // BaseCopy runs first, so the Name and Comments assigned below take effect whatever
            // the base copy wrote.
            newBroadcastToolsDeviceAction.BaseCopy(this);
            newBroadcastToolsDeviceAction.Name = Name;
            newBroadcastToolsDeviceAction.Comments = Comments;
            newBroadcastToolsDeviceAction.Input = Input;
            newBroadcastToolsDeviceAction.UnitID = UnitID;
            newBroadcastToolsDeviceAction.LockPanel = LockPanel;
            newBroadcastToolsDeviceAction.Action = Action;

            return newBroadcastToolsDeviceAction;
        }

        public override string GetDescription()
        {
            string returnValue = "Broadcast Tools Device " + UnitID.ToString() + " : ";
           
            switch (Action)
            {
                case enumBroadcastToolsAction.Null:
                    returnValue += "Null";
                    break;
                case enumBroadcastToolsAction.TurnOnInput:
                    // Example: Input 3 gives "Turn On Input3" with no space, while Input 5 gives
                    // "Input Mute".
                    if (Input < 5)
                    {
                        returnValue += "Turn On Input" + Input.ToString();
                    }
                    else
                    {
                        returnValue += "Input Mute";
                    }
                    break;
                case enumBroadcastToolsAction.MuteOutput:
                    returnValue += "Mute Output";
                    break;
                case enumBroadcastToolsAction.LockPanel:
                    returnValue += "Lock Panel";
                    break;
                case enumBroadcastToolsAction.GetPIPStatus:
                    returnValue += "Get PIP Status";
                    break;
                case enumBroadcastToolsAction.GetSilenceSensorStatus:
                    returnValue += "Get Silense Sensor Status";
                    break;
                
            }
            
            return returnValue;
        }
        public override string[] GetItemStrings()
        {
            return new[] { Name, "Broadcast Tools Device Action", GetDescription(), Comments };
        }

        public override CommOp.Data.BaseData Copy()
        {
            return Clone();
        }
    }
}
