/*
 * Builds camera-control packets headed by 0x80 plus the camera address and ended by 0xFF, and
 * writes them through the link InitDevice set up. DoAction routes each PTZAction to a method that
 * rechecks its Action, writes a packet into a shared 16-byte buffer, sets dataLength and sends a
 * copy of just that prefix. IsPanTilting records whether the last motion was pan-tilt or
 * zoom/focus, so Stop knows which stop packet to send. Absolute pan, tilt and zoom positions are
 * sent as fresh arrays, and several actions send nothing.
 */
using System;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.PTZ
{
    public class SonyVisca : PTZBase
    {
        const int IrisOpenCommand = 0x02;
        const int IrisCloseCommand = 0x03;
        const int FocusFarStandard = 0x02;
        const int FocusNearStandard = 0x03;
        const byte FocusFarCommand = 0x20;
        const byte FocusNearCommand = 0x30;
        const int ZoomTeleStandard = 0x02;
        const int ZoomWideStandard = 0x03;
        const byte ZoomInCommand = 0x20;
        const byte ZoomOutCommand = 0x30;
        const int ClearPresetCommand = 0x00;
        const int SetPresetCommand = 0x01;
        const int GotoPresetCommand = 0x02;
        const int FocusSpeed = 0x07;
        const byte ZoomSpeed = 0x07;

        /// <summary>
        /// Top drive speeds for pan (0x18 = 24) and tilt (0x14 = 20) that PanTilt scales input
        /// speeds onto.
        /// </summary>
        const int MaxMoveSpeedX = 0x18;
        const int MaxMoveSpeedY = 0x14;

        /// <summary>
        /// Shared packet buffer, of which only the first dataLength bytes are sent. Every command
        /// writes all bytes up to its own length, so stale bytes past that length are never sent.
        /// </summary>
        byte[] data = new byte[16];
        byte dataLength = 0;
        /// <summary>
        /// True after PanTilt and false after a zoom or focus move. Presets, position moves and
        /// Stop leave it unchanged.
        /// </summary>
        bool IsPanTilting = false;

        public SonyVisca(DaldeTix.Data.PTZConfig config)
            : base(config)
        {
            // Every command overwrites byte 0 with its address header, so this value is never
            // sent.
            data[0] = 0xff;
        }

        /// <summary>
        /// None and unlisted values reach NullFunc and send nothing. RunGroup and RunSwing throw
        /// NotImplementedException to the caller.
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
        /// Zeroes all 16 bytes. Only PanTilt, FocusNear and FocusFar call it; the other commands
        /// overwrite their full length instead.
        /// </summary>
        void ResetDataBuffer()
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = 0x00;
            }
        }

        /// <summary>
        /// Returns a new array holding the first dataLength bytes, so later edits to the buffer do
        /// not change the returned packet.
        /// </summary>
        byte[] PrepareData()
        {
            byte[] res = new byte[dataLength];
            for (int i = 0; i < dataLength; i++)
            {
                res[i] = data[i];
            }
            return res;
        }

        public void PanTilt(Data.PTZAction act)
        {
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.PanTilt) throw new Exception("Wrong ptz action");

            // Speeds are taken as magnitudes and scaled from 0..63 onto 0..24 for pan and 0..20
            // for tilt. PanSpeed -63 gives 24, and TiltSpeed 32 gives 640 / 63 = 10.
            byte speedX = (byte)PTZBase.Constants.MapTo(Math.Abs(act.PanSpeed), Constants.MaxSpeed - 1, 0, MaxMoveSpeedX);
            byte speedY = (byte)PTZBase.Constants.MapTo(Math.Abs(act.TiltSpeed), Constants.MaxSpeed - 1, 0, MaxMoveSpeedY);

            ResetDataBuffer();
            // The header is 0x80 plus CameraAddress, so address 1 gives 0x81; addresses of 128 or
            // more wrap in the byte cast.
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x06;
            data[3] = 0x01;
            data[8] = 0xff;
            dataLength = 9;

            data[4] = speedX;
            data[5] = speedY;

            // The sign picks the direction byte: 0x01 for positive, 0x02 for negative, 0x03 for
            // zero with speed 0. PanSpeed -63 with TiltSpeed 32 sends header, 01 06 01 18 0A 02 01
            // FF.
            if (act.PanSpeed > 0) data[6] = 0x01;
            else if (act.PanSpeed < 0) data[6] = 0x02;
            else data[6] = 0x03;

            if (act.TiltSpeed > 0) data[7] = 0x01;
            else if (act.TiltSpeed < 0) data[7] = 0x02;
            else data[7] = 0x03;

            data[8] = 0xff;
            dataLength = 9;

            byte[] res = PrepareData();
            // IsPanTilting is set only after the write, so if the write throws, Stop still sees
            // the earlier kind of motion.
            mCom.WriteBytes(res);
            IsPanTilting = true;
        }

        public void ZoomTele(Data.PTZAction act)
        {
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.ZoomTele) throw new Exception("Wrong ptz action");

            // Zoom drive is a six-byte packet 04 07 with 0x02 for tele in byte 4; ZoomWide sends
            // 0x03.
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            data[3] = 0x07;
            data[4] = ZoomTeleStandard;
            data[5] = 0xff;
            dataLength = 6;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
            IsPanTilting = false;
        }

        public void ZoomWide(Data.PTZAction act)
        {
            if (act.Action != DaldeTix.Data.PTZAction.enumActionType.ZoomWide) throw new Exception("Wrong ptz action");

            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            data[3] = 0x07;
            data[4] = ZoomWideStandard;
            data[5] = 0xff;
            dataLength = 6;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
            IsPanTilting = false;
        }

        public void FocusNear(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.FocusNear) throw new Exception("Wrong ptz action");

            ResetDataBuffer();
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            // Focus drive uses 04 08 with 0x03 for near or 0x02 for far, in the same six-byte
            // layout as zoom.
            data[3] = 0x08;
            data[4] = FocusNearStandard;
            data[5] = 0xff;
            dataLength = 6;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
            IsPanTilting = false;
        }

        public void FocusFar(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.FocusFar) throw new Exception("Wrong ptz action");

            ResetDataBuffer();
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            data[3] = 0x08;
            data[4] = FocusFarStandard;
            data[5] = 0xff;
            dataLength = 6;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
            IsPanTilting = false;
        }

        /// <summary>
        /// Only the most recent kind of motion is stopped; after a zoom or focus move both the zoom
        /// and the focus stop packets are sent.
        /// </summary>
        public void Stop(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.Stop) throw new Exception("Wrong ptz action");

            if (IsPanTilting)
            {
                StopPanTilt(act);
            }
            else
            {
                StopZoom(act);
                // The focus stop differs from the zoom stop packet only in its command byte.
                data[3] = 0x08;
                // Resends the buffer StopZoom has just left, with dataLength still 6; any command
                // run between these two steps would change what is resent.
                mCom.WriteBytes(PrepareData());
            }   
        }

        /// <summary>
        /// Pan-tilt drive packet with both direction bytes 0x03 and both speed bytes 0x01. It does
        /// not clear IsPanTilting, so a second Stop sends this packet again.
        /// </summary>
        void StopPanTilt(Data.PTZAction act)
        {
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x06;
            data[3] = 0x01;
            data[4] = 0x01;
            data[5] = 0x01;
            data[6] = 0x03;
            data[7] = 0x03;
            data[8] = 0xff;
            dataLength = 9;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
        }

        /// <summary>
        /// The zoom drive packet with 0x00 in byte 4.
        /// </summary>
        void StopZoom(Data.PTZAction act)
        {
            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            data[3] = 0x07;
            data[4] = 0x00;
            data[5] = 0xff;
            dataLength = 6;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
        }

        public void SetPreset(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetPreset) throw new Exception("Wrong ptz action");

            data[0] = (byte)(0x80 + act.CameraAddress);
            data[1] = 0x01;
            data[2] = 0x04;
            // Preset packets use 04 3F with 0x01 to set, 0x02 to go to and 0x00 to clear. The
            // number is sent as Preset - 1, so preset 1 becomes 0 and preset 0 wraps to 0xFF.
            data[3] = 0x3F;
            data[4] = SetPresetCommand;
            data[5] = (byte)(act.Preset - 1);
            data[6] = 0xff;
            dataLength = 7;

            byte[] res = PrepareData();
            mCom.WriteBytes(res);
        }

        public void GotoPreset(Data.PTZAction act)
        {
             if (act.Action != Data.PTZAction.enumActionType.GotoPreset) throw new Exception("Wrong ptz action");

             data[0] = (byte)(0x80 + act.CameraAddress);
             data[1] = 0x01;
             data[2] = 0x04;
             data[3] = 0x3F;
             data[4] = GotoPresetCommand;
             data[5] = (byte)(act.Preset - 1);
             data[6] = 0xff;
             dataLength = 7;

             byte[] res = PrepareData();
             mCom.WriteBytes(res);
        }

        public void ClearPreset(Data.PTZAction act)
        {
             if (act.Action != Data.PTZAction.enumActionType.ClearPreset) throw new Exception("Wrong ptz action");

             data[0] = (byte)(0x80 + act.CameraAddress);
             data[1] = 0x01;
             data[2] = 0x04;
             data[3] = 0x3F;
             data[4] = ClearPresetCommand;
             data[5] = (byte)(act.Preset - 1);
             data[6] = 0xff;
             dataLength = 7;

             byte[] res = PrepareData();
             mCom.WriteBytes(res);
        }

        /// <summary>
        /// Only checks the action; no packet is sent.
        /// </summary>
        public void AuxFunction(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.AuxFunction) throw new Exception("Wrong ptz action");
        }

        public void RunGroup(Data.PTZAction act)
        {
            throw new NotImplementedException("Run group is not supported");
        }

        public void RunSwing(Data.PTZAction act)
        {
            throw new NotImplementedException("Run Swing is not supported");
        }

        public void SetPanPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetPanPosition) throw new Exception("Wrong ptz action");
            int panPos = act.Position;
            // A fifteen-byte packet sent directly, leaving the buffer and dataLength untouched.
            // Pan is split into four nibbles, high first, so 0x1234 sends 01 02 03 04 and bits
            // above 16 are dropped; the four tilt nibbles stay 0.
            byte[] res = new byte[]{(byte)(0x80 + act.CameraAddress), 0x01, 0x06, 0x02, 0x8C, 0x8C, (byte)((panPos >> 12)&0x0F),
                (byte)((panPos >> 8)&0x0F), (byte)((panPos >> 4)&0x0F), (byte)(panPos&0x0F),0,0,0,0,0xff};

            mCom.WriteBytes(res);
        }

        public void SetTiltPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetTiltPosition) throw new Exception("Wrong ptz action");
            int tiltPos = act.Position;
            // Pan nibbles are zero here and tilt fills the next four; this packet has the same
            // 15 bytes as the pan packet.
            byte[] res = (new byte[]{(byte)(0x80 + act.CameraAddress), 0x01, 0x06, 0x02, 0x8C, 0x8C, 0, 0, 0, 0,
                (byte)((tiltPos >> 12) & 0x0F),(byte)((tiltPos >> 8) & 0x0F),(byte)((tiltPos >> 4) & 0x0F),(byte)(tiltPos & 0x0F),
            0xff});
            mCom.WriteBytes(res);
        }

        public void SetZoomPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetZoomPosition) throw new Exception("Wrong ptz action");
            int zoomPos = act.Position;
            // Nine-byte zoom position packet 04 47 with the position as four nibbles, so 4000
            // (0x0FA0) sends 00 0F 0A 00.
            byte[] res = new byte[]{(byte)(0x80 + act.CameraAddress), 0x01, 0x04, 0x47, (byte)((zoomPos >> 12) & 0x0F),(byte)((zoomPos >> 8) & 0x0F),(byte)((zoomPos >> 4) & 0x0F),
                (byte)(zoomPos & 0x0F),0xff};
            mCom.WriteBytes(res);
        }

        public void SetFocusPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.SetFocusPosition) throw new Exception("Wrong ptz action");
            
        }

        /// <summary>
        /// SetFocusPosition and the four Get methods only check the action, send nothing and leave
        /// act.Position unchanged.
        /// </summary>
        public void GetPanPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetPanPosition) throw new Exception("Wrong ptz action");

        }

        public void GetTiltPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetTiltPosition) throw new Exception("Wrong ptz action");
            
        }

        public void GetZoomPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetZoomPosition) throw new Exception("Wrong ptz action");

        }

        public void GetFocusPosition(Data.PTZAction act)
        {
            if (act.Action != Data.PTZAction.enumActionType.GetFocusPosition) throw new Exception("Wrong ptz action");
            
        }

        public void NullFunc(Data.PTZAction act)
        {
 
        }
    }
}
