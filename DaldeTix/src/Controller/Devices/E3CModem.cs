/*
 * Gives callers raw, unframed access to mCom, guarded by a Mutex that is static and so shared by
 * every E3CModem. Callers bracket their use with WaitOne and ReleaseOne on the same thread, as a
 * Mutex requires.
 */
using System.Net.Sockets;
using System.Threading;

using DaldeTix.Data;
using DaldeTix.Debug;
using DaldeTix.Controller.Data;
using DaldeTix.Common;
using DaldeTix.Controller.Devices.NCD;

namespace DaldeTix.Controller.Devices{
	public class E3CModem : NcdBase{
		private static System.Threading.Mutex UsingModem = new Mutex();
		public int CurrentE3CNumber = 0;

		public E3CModem(NcdDeviceConfig cfg) : base(cfg){			
		}

		public override bool IsRelayBoard{
			get{
				return false;
			}
		}

		public void Purge(){
			mCom.Purge();
		}

		/// <summary>
		/// Writes 254, 252 and e3c separately, records the number, waits 50 ms and discards one
		/// reply byte; repeating the current number sends nothing.
		/// </summary>
		public void SwitchDevice(byte e3c){
			if(e3c != CurrentE3CNumber){
				mCom.WriteBytes(new byte[]{(byte)254});
				mCom.WriteBytes(new byte[]{(byte)252});
				mCom.WriteBytes(new byte[]{e3c});
				CurrentE3CNumber = e3c;
				mCom.Sleep(50);
				mCom.ReadByte();
			}
		}

		public void WriteBytes(params byte[] data){
			mCom.WriteBytes(data);
		}

		public byte ReadByte(){
			return mCom.ReadByte();
		}

		public byte[] ReadAll(){
			return mCom.ReadAll();
		}

		public void WaitOne(){
			UsingModem.WaitOne();
		}
		public void ReleaseOne(){
			UsingModem.ReleaseMutex();
		}
	}
}
