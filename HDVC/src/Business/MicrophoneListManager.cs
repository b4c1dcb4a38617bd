/*
 * Enumerates audio capture devices through a native device library and switches the active
 * microphone, falling back to mute when a device is rejected. getDevices gives each of eight fixed
 * slots its own 512-byte unmanaged buffers and copies the slots into one contiguous block for the
 * native list call. It then reads the block back and turns the reported entries into DevInfo
 * objects. SelectDevice looks the chosen entry up in the inherited device list, passes a
 * marshalled copy of it (or a null pointer for mute) to the native source setter, and records the
 * outcome in CurrentDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace HDVC.Business
{
	public class MicrophoneListManager : DeviceListManager
	{
        #region DllImport

		/// <summary>
		/// Native logging entry point; the message text is passed as a printf-style format string.
		/// </summary>
		[DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 DataBaseLog_Printf(String format);

        #endregion

		public override DevInfo[] getDevices()
		{
			List<DevInfo> _retlist = new List<DevInfo>();
            // Fixed capacity of eight devices; _num goes in as that capacity and comes back as the
            // count the native call reports.
            DeviceManager._dev_info[] _arrdev = new DeviceManager._dev_info[8];
			Int32 _num = 8;
			Int32 _ndx;

			for (_ndx = 0; _ndx < 8; _ndx++)
			{
				_arrdev[_ndx].dev_index = _ndx;
				// Each slot gets separate 512-byte name and path buffers for the native side to
				// write into; both branches below release them.
				_arrdev[_ndx].dev_path = Marshal.AllocCoTaskMem(512);
				_arrdev[_ndx].dev_name = Marshal.AllocCoTaskMem(512);
			}

			IntPtr _ptr = new IntPtr();
			Int32 _size = Marshal.SizeOf(_arrdev[0]);
            _ptr = Marshal.AllocCoTaskMem(_size * 8);

            for (_ndx = 0; _ndx < 8; _ndx++)
			{
				// Places the eight structs back to back, so slot n starts at _ptr + _size * n and
				// the native call sees them as one array.
				Marshal.StructureToPtr(_arrdev[_ndx], _ptr + _size * _ndx, true);
			}

            Int32 _ret = DeviceManager.MediaCont_getAudioCaptureDeviceListWrapper(_ptr, ref _num);

            // Copies all eight slots back into the managed array before the block is freed; only
            // the first _num become results.
            for (Int32 _num1 = 0; _num1 < 8; _num1++)
            {
                _arrdev[_num1] = (DeviceManager._dev_info)Marshal.PtrToStructure(_ptr + _size * _num1, typeof(DeviceManager._dev_info));
            }            

			Marshal.FreeCoTaskMem(_ptr);

			if (_ret == 0)
			{
				String dev_path = "";
				String dev_name = "";
				// The strings are copied into managed memory here, before their unmanaged buffers
				// are freed below.
				for (_ndx = 0; _ndx < _num; _ndx++)
				{
					dev_name = Marshal.PtrToStringAuto(_arrdev[_ndx].dev_name);
					dev_path = Marshal.PtrToStringAuto(_arrdev[_ndx].dev_path);
					_retlist.Add(new DevInfo(_arrdev[_ndx].dev_index, dev_name, dev_path));
				}
				for (_ndx = 0; _ndx < 8; _ndx++)
				{
					Marshal.FreeCoTaskMem(_arrdev[_ndx].dev_name);
					Marshal.FreeCoTaskMem(_arrdev[_ndx].dev_path);
				}
				return _retlist.ToArray();
			}
			else
			{
				for (_ndx = 0; _ndx < 8; _ndx++)
				{
					Marshal.FreeCoTaskMem(_arrdev[_ndx].dev_name);
					Marshal.FreeCoTaskMem(_arrdev[_ndx].dev_path);
				}
				// A nonzero native result yields null rather than an empty array.
				return null;
			}
		}

		public override Int32 SelectDevice(DevInfo sel)
		{
            // Picks the deviceList entry for which target == sel holds; its Index, Name and Path
            // are what reach the native setter.
            DevInfo dev = this.deviceList.Find
            (
                delegate(DevInfo target)
                {
                    return target == sel;
                }
            );

			Int32 _ret = -1;			

			if (DevInfo.DEVICEINFO_MUTE != dev)
			{
				IntPtr _ptrdev = IntPtr.Zero;
                DeviceManager._dev_info _dev;
				// An Index of -1 leaves _ptrdev at IntPtr.Zero, so the native setter receives a
				// null pointer, the same argument used for mute.
				if (dev.Index != -1)
				{
					_dev.dev_index = dev.Index;
					_dev.dev_path = Marshal.StringToCoTaskMemAuto(dev.Path);
					_dev.dev_name = Marshal.StringToCoTaskMemAuto(dev.Name);
					_ptrdev = Marshal.AllocCoTaskMem(Marshal.SizeOf(_dev));
					Marshal.StructureToPtr(_dev, _ptrdev, true);
				}
                DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource: " + dev.Index.ToString());
                // '%' is stripped so the device name cannot be read as a format directive by the
                // printf-style logger.
                String sDeviceName = dev.Name.Replace("%","");
                DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource: " + sDeviceName);
                unsafe
                {
                    _ret = DeviceManager.SetMicrophoneDeviceSourceWrapper((DeviceManager.dev_info*)_ptrdev);
                }
                if (_ret == 0)
                {
                    this.CurrentDevice = sel;
                }                
                else
                {
                    // After a rejected device the source is set to null and CurrentDevice becomes
                    // mute, instead of keeping the earlier selection.
                    DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource Error: " + _ret.ToString());
                    unsafe
                    {
                        DeviceManager.SetMicrophoneDeviceSourceWrapper(null);
                    }
                    DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource Mute Set");
                    this.CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                }
				if (_ptrdev != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(_ptrdev);
				}
			}
			else
			{
                DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource: " + dev.Index.ToString());
                String sDeviceName = dev.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource: " + sDeviceName);
                unsafe
                {
                    _ret = DeviceManager.SetMicrophoneDeviceSourceWrapper(null);
                }
				// In the mute branch CurrentDevice changes only when the native call returns 0;
				// otherwise it keeps its earlier value.
				if (_ret == 0)
				{
					this.CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                    DataBaseLog_Printf("[GUI] SetMicrophoneDeviceSource Null: " + _ret.ToString());
				}
			}
			return _ret;
		}

        /// <summary>
        /// Sends the null source without checking the native result and always returns 0;
        /// CurrentDevice is left unchanged.
        /// </summary>
        public Int32 SelectMuteDevice()
        {
            DevInfo dev = new DevInfo(-1, DevInfo.MUTE_NAME, DevInfo.MUTE_PATH);

            DataBaseLog_Printf("[GUI] Select Mute Microphone : On");
            unsafe
            {
                DeviceManager.SetMicrophoneDeviceSourceWrapper(null);
            }
            return 0;
        }
	}
}
