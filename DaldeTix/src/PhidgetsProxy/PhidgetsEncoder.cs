/*
 * Wraps one Phidgets encoder board, opened by serial number, behind IPhidgetsEncoder. InitDevice
 * must run first, because it creates mEncoder, which Position and IsOpen both read. It also
 * registers attach, detach and error handlers and opens the device. On attach, every encoder
 * channel is enabled. Position then copies each channel's current count into an array, or returns
 * null while the board is detached.
 */
using System.Collections.Generic;
using System.Text;
using Phidgets;
using Phidgets.Events;
using DaldeTix.Common.Phidgets;

namespace DaldeTix.PhidgetsProxy
{
    public class PhidgetsEncoder : IPhidgetsEncoder
    {
        private const int velQueueSize = 50;
        private Phidgets.Encoder mEncoder;        
        private int mSerialNumber = -1;
        private System.Collections.Queue velData = new System.Collections.Queue(velQueueSize);

        public PhidgetsEncoder(int serialNumber)
        {
            mSerialNumber = serialNumber;
        }

        public int[] Position
        {
            get
            {
                // This throws NullReferenceException if InitDevice has not run, since mEncoder is
                // only created there.
                if (mEncoder.Attached)
                {
                    EncoderEncoderWithEnableCollection encoders = (EncoderEncoderWithEnableCollection)mEncoder.encodersWithEnable;
                    // The length follows the board's channel count, so a four-channel board yields
                    // four positions indexed by channel.
                    int[] pos = new int[encoders.Count];
                    for (int i = 0; i < encoders.Count; i++)
                    {
                        pos[i] = encoders[i].Position;
                    }
                    return pos;
                }
                else
                {
                    // Null, not an empty array, marks a detached board, so callers must check it
                    // before indexing.
                    return null;
                }
            }
        }

        public bool IsOpen
        {
            get
            {
                return mEncoder.Attached;
            }
        }

        #region Device Initialization Methods and Event Handlers
        public bool InitDevice()
        {
            mEncoder = new Phidgets.Encoder();
            // The handlers are registered before open, so attach events raised once opening starts
            // are still received.
            mEncoder.Attach += new AttachEventHandler(encoder_Attach);
            mEncoder.Detach += new DetachEventHandler(encoder_Detach);
            mEncoder.Error += new Phidgets.Events.ErrorEventHandler(encoder_Error);

            mEncoder.open(mSerialNumber);
            // The result shows the attach state only at this instant, and a later attach is
            // visible through IsOpen.
            if (mEncoder.Attached)
                return true;
            else
                return false;
        }


        private void encoder_Attach(object sender, AttachEventArgs e)
        {
            // The sender is the encoder that raised the event, so channels are enabled on that
            // instance.
            Phidgets.Encoder attached = (Phidgets.Encoder)sender;
            EncoderEncoderWithEnableCollection encoders = (EncoderEncoderWithEnableCollection)attached.encodersWithEnable;

            for (int i = 0; i < encoders.Count; i++)
            {
                // This runs on every attach, so channels are enabled again after a detach and
                // reattach.
                encoders[i].Enabled = true;
            }
        }

        private void encoder_Detach(object sender, DetachEventArgs e)
        {
            Phidgets.Encoder detached = (Phidgets.Encoder)sender;
        }

        private void encoder_Error(object sender, Phidgets.Events.ErrorEventArgs e)
        {
        }
        
        private void encoder_InputChange(object sender, InputChangeEventArgs e)
        {
        }

        private void encoder_PositionChange(object sender, EncoderPositionChangeEventArgs e)
        {
        }

        private void encoder_Index(object sender, EncoderIndexEventArgs e)
        {
        }
        #endregion


    }
}
