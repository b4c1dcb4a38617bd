using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HDVC.CustomControl;

namespace HDVC.Tests.HistoryAddressBook
{
    /// <summary>
    /// The program as it starts, with its history and address-book screens as MainHDVC joins them.
    /// </summary>
    public sealed class HistoryHost : ProgramHost
    {
        public static CustomListView List(Form form) => form.Controls.OfType<CustomListView>().Single();

        /// <summary>Selects a row as a mouse press on it does, which raises the list's click event.</summary>
        public void Select(Form form, int index) => Run(() =>
        {
            CustomListView list = List(form);
            list.ItemList.ClearSelection(list.ItemList[index]);
            list.ItemList[index].Selected = true;
            list.SelectedItem = list.ItemList[index];
            list.RaiseItemClickEvent(list.ItemList[index], 0);
        });

        public string[] Rows(Form form) => Run(() => List(form).ItemList.Cast<CustomItem>().Select(i => i.SubItemList[0].Text1).ToArray());

        /// <summary>A call record as the program saves it (GUIDataManager.CallHistory2's layout).</summary>
        public static List<string> Call(string time, string duration, string name, string address, string result, string message, string mode = "1") =>
            new List<string> { time, duration, "", name, "", address, "-", result, mode, message };
    }
}
