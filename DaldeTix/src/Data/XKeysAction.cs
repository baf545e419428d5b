/*
 * Stores one command for an XKeys device: setting a status LED, switching rows of backlights or
 * single backlights, setting the flash frequency or backlight intensity, or toggling the
 * backlights. Each command kind reads only its own byte fields, so all of them are kept side by
 * side, and Clone copies every one. GetDescription dispatches on Action to one private helper per
 * kind, and GetItemStrings places that text between the name, a type label and the comments. Copy
 * simply returns Clone.
 */
#region Using directives

#endregion using directives


namespace DaldeTix.Data
{
    public class XKeysAction : ActionBase
    {
        /// <summary>
        /// Starts at -1 and is carried into copies by Clone.
        /// </summary>
        private int XKeysID = -1;

        public enum enumXkeysAction
        {
            SetLED,
            TurnOnOffRowsOfBacklights,
            SetIndividualBacklights,
            SetFrequencyOfFlash,
            SetBacklightIntensity,
            ToggleBacklights
        }

        public enumXkeysAction Action = enumXkeysAction.SetLED;

        /// <summary>
        /// Index 6 is described as the green LED; any other index is described as red.
        /// </summary>
        public byte LEDIndex = 6;

        /// <summary>
        /// States 0, 1 and 2 are described as Off, On and Flash.
        /// </summary>
        public byte LEDState = 0;

        /// <summary>
        /// Per-bank intensities used by SetBacklightIntensity, defaulting to the byte maximum of
        /// 255.
        /// </summary>
        public byte Bank1Intensity = 255;
        public byte Bank2Intensity = 255;

        /// <summary>
        /// Bank 0 is described as Bank 1, and any other value as Bank 2.
        /// </summary>
        public byte BackLightBank = 0;
        public byte BackLightState = 0;

        public byte IndividualIndex = 0;
        public byte IndividualState = 0;

        public byte Frequency = 1;

        public override ActionBase Clone()
        {
            XKeysAction newXKeys = new XKeysAction();

            newXKeys.Action = Action;
            newXKeys.LEDIndex = LEDIndex;
            newXKeys.LEDState = LEDState;
            newXKeys.Bank1Intensity = Bank1Intensity;
            newXKeys.Bank2Intensity = Bank2Intensity;
            newXKeys.BackLightBank = BackLightBank;
            newXKeys.BackLightState = BackLightState;
            newXKeys.IndividualIndex = IndividualIndex;
            newXKeys.IndividualState = IndividualState;
            newXKeys.Frequency = Frequency;

            // Name, XKeysID and Comments are assigned after BaseCopy, so these values take effect
            // over whatever the base copy wrote.
            newXKeys.BaseCopy(this);
            newXKeys.Name = Name;
            newXKeys.XKeysID = XKeysID;
            newXKeys.Comments = Comments;

            return newXKeys;
        }

        public override string GetDescription()
        {
            string retVal = "XKeys Action: ";

            switch (Action)
            {
                case enumXkeysAction.SetLED:
                    retVal += GetSetLEDDescription();
                    break;
                case enumXkeysAction.TurnOnOffRowsOfBacklights:
                    retVal += GetTurnOnOffRowsOfBackLightsDescription();
                    break;
                case enumXkeysAction.SetIndividualBacklights:
                    retVal += GetSetIndividualBackLightsDescription();
                    break;
                case enumXkeysAction.SetFrequencyOfFlash:
                    retVal += GetSetFrequencyDescription();
                    break;
                case enumXkeysAction.SetBacklightIntensity:
                    retVal += GetSetBacklightIntensityDescription();
                    break;
                case enumXkeysAction.ToggleBacklights:
                    retVal += "Toggle Backlights";
                    break;
                // An unknown Action value leaves only the "XKeys Action: " prefix.
                default:
                    break;
            }

            return retVal;
        }

        private string GetSetLEDDescription()
        {
            string description = string.Empty;

            if (LEDIndex == 6)
            {
                description = "Green LED ";
            }
            else
            {
                description = "Red LED ";
            }

            // A state outside 0 to 2 appends nothing; for example, LEDIndex 7 with LEDState 3
            // yields "Red LED ".
            if (LEDState == 0)
            {
                description += "Off";
            }
            else if (LEDState == 1)
            {
                description += "On";
            }
            else if (LEDState == 2)
            {
                description += "Flash";
            }

            return description;
        }

        private string GetTurnOnOffRowsOfBackLightsDescription()
        {
            string description = string.Empty;
            if (BackLightBank == 0)
            {
                description = "Set Bank 1 Light ";
            }
            else
            {
                description = "Set Bank 2 Light ";
            }
            // The state is shown as its raw number; for example, bank 1 with state 1 gives "Set
            // Bank 2 Light 1".
            description += BackLightState.ToString();

            return description;
        }

        private string GetSetIndividualBackLightsDescription()
        {
            // Example: index 4 with state 2 gives "Set Backlight 4 to Flash", while states above 2
            // end at "to ".
            string retVal = string.Format("Set Backlight {0} to ", IndividualIndex);
            if (IndividualState == 0)
            {
                retVal += "Off";
            }
            else if (IndividualState == 1)
            {
                retVal += "On";
            }
            else if (IndividualState == 2)
            {
                retVal += "Flash";
            }
            return retVal;
        }

        private string GetSetFrequencyDescription()
        {
            string retVal = string.Format("Set Frequency Value {0}", Frequency);
            return retVal;
        }

        private string GetSetBacklightIntensityDescription()
        {
            // Example: the default intensities give "Set Backlights Intensity Bank 1 (255), Bank 2
            // (255)".
            string retVal = string.Format("Set Backlights Intensity Bank 1 ({0}), Bank 2 ({1})", Bank1Intensity, Bank2Intensity);
            return retVal;
        }

        public override string[] GetItemStrings()
        {
            // The order is name, type label, description, comments, the same as in the other
            // action types' item strings.
            return new[] { Name, "XKeys Action", GetDescription(), Comments };
        }

        public override CommOp.Data.BaseData Copy()
        {
            return Clone();
        }
    }
}
