/*
 * Builds seven-byte camera-control frames and writes them through the link InitDevice set up.
 * DoAction routes each PTZAction by its Action to one command method. Each method rechecks that
 * Action, fills bytes 1 to 6 of one shared buffer, runs PrepareData and writes the frame. The four
 * Get methods also wait, read a reply and store it in act.Position.
 */
using System;
using System.IO.Ports;

namespace DaldeTix.Controller.Devices.PTZ
{
    public class PelcoD:PTZBase
    {
        /// <summary>
        /// Shared frame: [0] 0xFF, [1] camera address, [2] and [3] command bytes, [4] and [5] data
        /// bytes, [6] handled in PrepareData. One command is fully built and written before the
        /// next reuses the buffer.
        /// </summary>
        byte[] data = new byte[7];

        public PelcoD(DaldeTix.Data.PTZConfig config)
            : base(config)
        {
            // Only the constructor writes byte 0, and every command writes bytes 1 to 6 alone, so
            // 0xFF stays in place for the object's life.
            data[0] = 0xff;
        }

        /// <summary>
        /// None and any unlisted value fall to NullFunc, so nothing is sent. RunGroup and RunSwing
        /// throw NotImplementedException straight to the caller.
        /// </summary>
        public override void DoAction(Data.PTZAction act)
        {
            switch (act.Action)
            {
                case DaldeTix.Data.PTZAction.enumActionType.PanTilt:
                    PanTilt(act);
                    break;
                case DaldeTix.Data.PTZAction.enumActionType.ZoomTele:
                    ZoomTele(act);
                    break;
                case DaldeTix.Data.PTZAction.enumActionType.ZoomWide:
                     ZoomWide(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.FocusNear:
                     FocusNear(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.FocusFar:
                     FocusFar(act);
                    break;
                case DaldeTix.Data.PTZAction.enumActionType.Stop:
                    Stop(act);
                    break;
                case DaldeTix.Data.PTZAction.enumActionType.SetPreset:
                     SetPreset(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.GotoPreset:
                     GotoPreset(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.ClearPreset:
                     ClearPreset(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.RunGroup:
                     RunGroup(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.RunSwing:
                     RunSwing(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.SetPanPosition:
                     SetPanPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.SetTiltPosition:
                     SetTiltPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.SetZoomPosition:
                     SetZoomPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.SetFocusPosition:
                     SetFocusPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.AuxFunction:
                     AuxFunction(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.GetPanPosition:
                     GetPanPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.GetTiltPosition:
                     GetTiltPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.GetZoomPosition:
                     GetZoomPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.GetFocusPosition:
                     GetFocusPosition(act);
                     break;
                case DaldeTix.Data.PTZAction.enumActionType.None:
                     NullFunc(act);
                     break;
                default:
                    NullFunc(act);
                    break;
            }
      
        }

        /// <summary>
        /// Byte 6 is zeroed and ByteLib.CheckSum_A_B then runs over the whole frame. Every command
        /// calls this after bytes 1 to 5 are final and just before WriteBytes.
        /// </summary>
        void PrepareData()
        {
            data[6] = 0;
            ByteLib.CheckSum_A_B(data);
        }

        /// <summary>
        /// Pan Tilt
        /// </summary>
        /// <param name="act">PanSpeed: 0-63(right)/0(stop)/(-1(left) - -63(left)); TiltSpeed: 0-63(up)/0(stop)/(-1(down) - -63(down))</param>
        public void PanTilt(Data.PTZAction act)
        {
            // Each command method throws a plain Exception when called directly with an action of
            // another kind, so DoAction is the usual entry point.
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.PanTilt) throw new Exception("Wrong ptz action");

            // The byte cast keeps only the low eight bits of CameraAddress, so 257 is sent as 1.
            data[1] = (byte)act.CameraAddress;

            // Both axes start stopped. An axis whose speed is 0, or has a magnitude of 64 or more,
            // adds no direction bit and keeps a zero speed byte.
            data[2] = 0;
            data[3] = 0;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            // Direction bits are ORed into byte 3: 0x02 for positive pan, 0x04 for negative pan,
            // 0x08 for positive tilt and 0x10 for negative tilt. For PanSpeed -10 and TiltSpeed
            // 20, byte 3 = 0x04 | 0x08 = 0x0C, byte 4 = 10 and byte 5 = 20.
            if ((act.PanSpeed < Constants.MaxSpeed)
                && (act.PanSpeed > 0x00))
            {
                data[3] |= 0x02;
                // Magnitudes 1..63 fit in a byte; for negative speeds Math.Abs is taken first, so
                // -63 is sent as 63.
                data[4] = (byte)act.PanSpeed;
            }
            else if ((act.PanSpeed < 0x00)
                && (act.PanSpeed > -Constants.MaxSpeed))
            {
                data[3] |= 0x04;
                data[4] = (byte)Math.Abs(act.PanSpeed);
            }
            if ((act.TiltSpeed < Constants.MaxSpeed)
                && (act.TiltSpeed > 0x00))
            {
                data[3] |= 0x08;
                data[5] = (byte)act.TiltSpeed;
            }
            else if ((act.TiltSpeed < 0x00)
                && (act.TiltSpeed > -Constants.MaxSpeed))
            {
                data[3] |= 0x10;
                data[5] = (byte)Math.Abs(act.TiltSpeed);
            }

            PrepareData();
            // After InitDevice has returned false, mCom is null and this write throws
            // NullReferenceException.
            mCom.WriteBytes(data);
        }

        public void ZoomTele(Data.PTZAction act)
        {
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.ZoomTele) throw new Exception("Wrong ptz action");
            // As in PanTilt, every byte from 2 to 6 is rewritten, so nothing from the previous
            // command carries into this frame.
            data[1] = (byte)act.CameraAddress;

            data[2] = 0;
            // Zoom tele puts 0x20 in command byte 3; ZoomWide uses 0x40 and FocusFar 0x80, and
            // FocusNear instead puts 0x01 in command byte 2. None of them carries a speed, so the
            // data bytes stay 0.
            data[3] = 0x20;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void ZoomWide(Data.PTZAction act)
        {
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.ZoomWide) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x40;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void FocusNear(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.FocusNear) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0x01;
            data[3] = 0;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void FocusFar(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.FocusFar) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0x00;
            data[3] = 0x80;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void Stop(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.Stop) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            // Stop is the frame with both command bytes and both data bytes zero.
            data[2] = 0;
            data[3] = 0;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void SetPreset(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetPreset) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            // The preset commands differ only in byte 3: 0x03 set, 0x07 go to, 0x05 clear. The
            // preset number goes in byte 5 cut to a byte, so 300 is sent as 44.
            data[3] = 0x03;

            data[4] = 0;
            data[5] = (byte)act.Preset;
            data[6] = 0;
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void GotoPreset(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GotoPreset) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x07;

            data[4] = 0;
            data[5] = (byte)act.Preset;
            data[6] = 0;
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void ClearPreset(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.ClearPreset) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            data[2] = 0;
            data[3] = 0x05;

            data[4] = 0;
            data[5] = (byte)act.Preset;
            data[6] = 0;
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void AuxFunction(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.AuxFunction) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;

            data[2] = 0;
            data[3] = 0;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            // AuxFunc 0..15 sends command 0x0B with the number unchanged; negative values also
            // take this branch, cast to a byte. AuxFunc 16..31 sends 0x09 with 16 subtracted, so
            // 20 sends 0x09 and 4. From 32 upward neither branch runs, and the all-zero frame set
            // above is sent.
            if (act.AuxFunc < 16)
            {
                data[3] = 0x0B;
                data[5] = (byte)(act.AuxFunc);
            }
            else if (act.AuxFunc > 15 && act.AuxFunc < 32)
            {  
                data[3] = 0x09;
                data[5] = (byte)(act.AuxFunc - 16);
            }

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void RunGroup(Data.PTZAction act)
        {
            // Always throws; DoAction passes the exception on uncaught.
            throw new NotImplementedException("Run group is not supported");
        }

        public void RunSwing(Data.PTZAction act)
        {
            throw new NotImplementedException("Run Swing is not supported");
        }

        public void SetPanPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetPanPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x4B;

            // Position is split big-endian into bytes 4 and 5, so 1000 (0x03E8) sends 0x03 then
            // 0xE8, and bits above 16 are dropped. Tilt, zoom and focus use the same split with
            // commands 0x4D, 0x4F and 0x5F.
            data[4] = (byte)(act.Position >> 8 & 0xFF);
            data[5] = (byte)(act.Position & 0xFF);
            data[6] = 0;
            
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void SetTiltPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetTiltPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x4D;

            data[4] = (byte)(act.Position >> 8 & 0xFF);
            data[5] = (byte)(act.Position & 0xFF);
            data[6] = 0;
            PrepareData();
            mCom.WriteBytes(data);
        }

        public void SetZoomPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetZoomPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x4F;

            data[4] = (byte)(act.Position >> 8 & 0xFF);
            data[5] = (byte)(act.Position & 0xFF);
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void SetFocusPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetFocusPosition) throw new Exception("Wrong ptz action");    
            data[1] = (byte)act.CameraAddress;
            
            data[2] = 0;
            data[3] = 0x5F;

            data[4] = (byte)(act.Position >> 8 & 0xFF);
            data[5] = (byte)(act.Position & 0xFF);
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);
        }

        public void GetPanPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetPanPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress; ;
            data[2] = 0;
            // The query uses command 0x51; tilt, zoom and focus use 0x53, 0x55 and 0x61 with the
            // same steps.
            data[3] = 0x51;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);

            // ReadAll then takes whatever has arrived within this fixed 100 ms pause, and the
            // calling thread is blocked for that time on every query.
            System.Threading.Thread.Sleep(100);
            byte[] inData = mCom.ReadAll();
            // The reply is read as a big-endian value from bytes 4 and 5 and handed back in
            // act.Position; a reply of fewer than six bytes leaves Position as it was.
            if (inData.Length >= 6)
                act.Position = (inData[4] << 8) + inData[5];
        }

        public void GetTiltPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetTiltPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress; ;
            data[2] = 0;
            data[3] = 0x53;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;
            
            PrepareData();
            mCom.WriteBytes(data);

            System.Threading.Thread.Sleep(100);
            // Same 100 ms wait and read as GetPanPosition.
            byte[] inData = mCom.ReadAll();
            if (inData.Length >= 6)
                act.Position = (inData[4] << 8) + inData[5];

        }

        public void GetZoomPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetZoomPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress; ;
            data[2] = 0;
            data[3] = 0x55;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;
            
            PrepareData();
            mCom.WriteBytes(data);

            System.Threading.Thread.Sleep(100);
            byte[] inData = mCom.ReadAll();
            if (inData.Length >= 6)
                act.Position = (inData[4] << 8) + inData[5];

        }

        public void GetFocusPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetFocusPosition) throw new Exception("Wrong ptz action");
            data[1] = (byte)act.CameraAddress; ;
            data[2] = 0;
            data[3] = 0x61;

            data[4] = 0;
            data[5] = 0;
            data[6] = 0;

            PrepareData();
            mCom.WriteBytes(data);

            System.Threading.Thread.Sleep(100);
            byte[] inData = mCom.ReadAll();
            if (inData.Length >= 6)
                act.Position = (inData[4] << 8) + inData[5];

        }

        public void NullFunc(Data.PTZAction act)
        {
 
        }
    }
}
