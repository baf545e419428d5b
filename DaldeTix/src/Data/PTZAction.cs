/*
 * Describes one pan/tilt/zoom camera command: which camera address, which operation, and the
 * values that operation uses (preset, position, speeds, aux function). GetDescription turns the
 * chosen operation into readable text. It uses helper methods for pan/tilt and for aux functions.
 */
using System;
using System.Xml.Serialization;

using CommOp.Data;
namespace DaldeTix.Data
{
	public class PTZAction : ActionBase
	{
		public int CameraAddress = 1;
		public int Preset = 0;
		public enumActionType Action = enumActionType.GotoPreset;
		public int Position = 0;
		public int PanSpeed = 31;
		public int TiltSpeed = 31;
		public int AuxFunc = 1;
		
		/// <summary>
		/// Copies every PTZ field after BaseCopy, so the clone can be changed without touching the
		/// source.
		/// </summary>
		public override ActionBase Clone()
		{
			PTZAction pa = new PTZAction();
			pa.BaseCopy(this);
			pa.CameraAddress = this.CameraAddress;
			pa.Action = this.Action;
			pa.Position = this.Position;
			pa.PanSpeed = this.PanSpeed;
			pa.TiltSpeed = this.TiltSpeed;
			pa.Preset = this.Preset;
			pa.AuxFunc = this.AuxFunc;		
			return pa;
		}

		public enum enumActionType
		{
			PanTilt, 
			ZoomTele,
			ZoomWide, 
			FocusNear, 
			FocusFar, 
			Stop, 
			SetPreset, 
			GotoPreset,
			ClearPreset, 
			RunGroup, 
			RunSwing, 
			SetPanPosition,
			SetTiltPosition, 
			SetZoomPosition, 
			SetFocusPosition, 
			AuxFunction, 
			GetPanPosition,
			GetTiltPosition, 
			GetZoomPosition, 
			GetFocusPosition, 
			None
		};

		public override string GetDescription()
		{
			string s = "";
			// Every enumActionType member has a case. A value outside the enum leaves s empty.
			switch(this.Action)
			{
				case enumActionType.PanTilt:
					s = GetPanTiltDescription();
					break;

				case enumActionType.ZoomTele:					
					s =  string.Format("Zoom Tele");
					break;

				case enumActionType.ZoomWide:					
					s =  string.Format("Zoom Wide");
					break;

				case enumActionType.FocusNear:					
					s =  string.Format("Focus Near");
					break;

				case enumActionType.FocusFar:					
					s =  string.Format("Focus Far");
					break;

				case enumActionType.Stop:					
					s =  string.Format("Stop");
					break;

				case enumActionType.SetPreset:					
					s = "Set Preset " + this.Preset.ToString();
					break;

				case enumActionType.GotoPreset:					
					s = "Goto Preset " + this.Preset.ToString();
					break;

				case enumActionType.ClearPreset:					
					s = "Clear Preset " + this.Preset.ToString();
					break;

				case enumActionType.RunGroup:					
					s = "Run Group";
					break;

				case enumActionType.RunSwing:					
					s = "Run Swing";
					break;

                case enumActionType.SetPanPosition:                
                    // Position is held in hundredths. A Position of 1234 is shown as "Set Pan
                    // Position to 12.34".
                    s = string.Format("Set Pan Position to {0:F2}", this.Position / 100.0);
					break;

                case enumActionType.SetTiltPosition:
                    s = string.Format("Set Tilt Position to {0:F2}", this.Position / 100.0);
					break;

                case enumActionType.SetZoomPosition:
                    s = string.Format("Set Zoom Position to {0:F2}", this.Position / 100.0);
					break;

                case enumActionType.SetFocusPosition:
                    s = string.Format("Set Focus Position to {0:F2}", this.Position / 100.0);
					break;

				case enumActionType.AuxFunction:
					s = GetAuxFuncDescription();
					break;

				case enumActionType.GetPanPosition:
					s = "Get Pan Position";
					break;

				case enumActionType.GetTiltPosition:
					s = "Get Tilt Position";
					break;

				case enumActionType.GetZoomPosition:
					s = "Get Zoom Position";
					break;

				case enumActionType.GetFocusPosition:
					s = "Get Focus Position";
					break;

				case enumActionType.None:
					s = "PTZ None";
					break;
			}

			return s;
		}

		/// <summary>
		/// The sign of each speed picks the direction and the shown number is its size. PanSpeed
		/// -10 with TiltSpeed 0 gives "Pan Left (10)  ", with its trailing spaces. Both speeds at
		/// zero give "Pan&amp;Tilt NO Move".
		/// </summary>
		private string GetPanTiltDescription()
		{
			string ss = "";
			if(this.PanSpeed > 0)
			{
				ss += string.Format("Pan Right ({0})  ", this.PanSpeed);
			}
			else if(this.PanSpeed < 0)
			{
				ss += string.Format("Pan Left ({0})  ", -this.PanSpeed);
			}

			if(this.TiltSpeed > 0)
			{
				ss += string.Format("Tilt Up ({0})", this.TiltSpeed);
			}
			else if(this.TiltSpeed < 0)
			{
				ss += string.Format("Tilt Down ({0})", -this.TiltSpeed);
			}

			if(ss == "")
			{
				ss = "Pan&Tilt NO Move";
			}
			return ss;
		}

		/// <summary>
		/// Values below 16, negatives included, read as Off with the raw number. Values 16 to 31
		/// read as On with 16 taken off, so 20 gives "Aux Function On (4)". A value of 32 or more
		/// gives an empty string.
		/// </summary>
		private string GetAuxFuncDescription()
		{
			string s = "";
			if(this.AuxFunc < 16)
			{
				s = string.Format("Aux Function Off ({0})", AuxFunc);				
			}
			else if(this.AuxFunc < 32)
			{
				s = string.Format("Aux Function On ({0})", AuxFunc-16);				
			}
			return s;
		}

		/// <summary>
		/// Four columns in order: name, type label, description, comments.
		/// </summary>
		public override string[] GetItemStrings()
		{
			return new string[]{Name, "PTZ Action", GetDescription(), Comments};
		}

		public override BaseData Copy()
		{
			return this.Clone();
		}

	}
}
