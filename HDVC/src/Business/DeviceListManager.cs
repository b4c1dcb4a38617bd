/*
 * Keeps a list of devices that starts with a mute entry and tracks which device is current.
 * Subclasses supply the device query (getDevices) and the switch itself (SelectDevice). checkList
 * compares a fresh list with the held one, and UpdateDevice replaces the held list and changes the
 * current device only when the switch succeeds.
 */
using System;
using System.Collections.Generic;

namespace HDVC.Business
{
    public abstract class DeviceListManager
    {
        /// <summary>
        /// Every method here uses this list, and DeviceList returns this same instance, so callers
        /// can change it directly.
        /// </summary>
        protected List<DevInfo> deviceList;

        public abstract DevInfo[] getDevices();
        public abstract int SelectDevice(DevInfo sel);
        public List<DevInfo> DeviceList
        {
            get { return deviceList; }
        }
        public DevInfo CurrentDevice { get; protected set; }
        /// <summary>
        /// 継承先クラスで引数なしコンストラクタを使用する場合は、必ずこのコンストラクタが実行されるように、継承先クラス側で処理を記述してください。
        /// </summary>
        public DeviceListManager()
        {
            deviceList = new List<DevInfo>();
            deviceList.Add(DevInfo.DEVICEINFO_MUTE);
            // Find returns the mute entry added just above, so a new manager starts with mute as
            // its current device.
            this.CurrentDevice = deviceList.Find(target => target == DevInfo.DEVICEINFO_MUTE);
        }
        /// <summary>
        /// 変更リスト生成処理
        /// </summary>
        /// <param name="nextList">新しい一覧</param>
        /// <param name="removeList">削除するものの一覧</param>
        /// <param name="addList">追加するものの一覧</param>
        public void checkList(List<DevInfo> nextList, List<DevInfo> removeList, List<DevInfo> addList)
        {
            // Nulls are checked before anything is cleared, so a bad call leaves the caller's
            // lists unchanged.
            if (nextList == null || removeList == null || addList == null)
            {
                throw new ArgumentException("引数にnullが含まれます");
            }
            removeList.Clear();
            addList.Clear();

            // remove list
            foreach (DevInfo d in deviceList)
            {
                // The mute entry is skipped on both sides, so it never appears in either output.
                // For example, held {mute, A, B} and next {B, C} give remove {A} and add {C}.
                if (d == DevInfo.DEVICEINFO_MUTE) { continue; }
                if (!nextList.Contains(d)) { removeList.Add(d); }
            }
            // add list
            foreach (DevInfo d in nextList)
            {
                if (d == DevInfo.DEVICEINFO_MUTE) { continue; }
                if (!deviceList.Contains(d)) { addList.Add(d); }
            }
        }
        public void SetList()
        {
            // 最新のリスト取得
            DevInfo[] nextList = this.getDevices();

            if (nextList != null)
            {
                // Results are appended without clearing first, so calling this twice duplicates
                // entries.
                this.DeviceList.AddRange(nextList);
            }
        }
        public int UpdateDevice(List<DevInfo> newList, DevInfo nextCurrent)
        {
            int ret = 0;
            // A null newList makes AddRange throw after this clear, which leaves the list empty.
            this.deviceList.Clear();
            this.DeviceList.AddRange(newList);
            
            if (nextCurrent != this.CurrentDevice)
            {
                // CurrentDevice changes only when SelectDevice returns 0. Any other code is
                // returned, and the previous device stays current.
                ret = this.SelectDevice(nextCurrent);
                if (ret == 0)
                {
                    this.CurrentDevice = nextCurrent;
                }
            }
            else
            {
                this.CurrentDevice = nextCurrent;
            }

            return ret;
        }
        public int GetIndex(DevInfo sel)
        {
            int idx = this.deviceList.IndexOf(sel);
            if (-1 != idx)
            {
                // Returns the Index of the stored entry that matches sel by equality. -2 means sel
                // is not in the list.
                return this.deviceList[idx].Index;
            }
            else
            {
                return -2;
            }
        }
    }
}
