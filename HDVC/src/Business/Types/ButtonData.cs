using System.Collections.Generic;

namespace HDVC.Business
{
    /// <summary>
    /// One toolbar or status button: its ID (the control's Tag text), its name and its state,
    /// which is a ButtonStatus, DeviceStatus, CryptoStatus, NetStatus or DualStreamStatus value.
    /// </summary>
    public class ButtonData
    {
        public ButtonData(string id, string name, object status)
        {
            ID = id;
            Name = name;
            Status = status;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public object Status { get; set; }
    }

    /// <summary>
    /// Buttons in the order they were added; the indexer takes that position.
    /// </summary>
    public class ButtonList : List<ButtonData>
    {
        /// <summary>
        /// The button whose ID is the given number, or null if there is none.
        /// </summary>
        public ButtonData GetButtonFromID(int id)
        {
            return Find(button => button.ID == id.ToString());
        }
    }
}
