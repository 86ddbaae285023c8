/*
 * Builds a form with one drop-down per device class named in the INI file's [OPOS] DeviceClass
 * entry. Each drop-down is filled from the subkey names of the matching registry key under HKLM.
 * Saved choices from the [Device] section are read first, so each list can be preselected as it is
 * built. Clicking Save writes every list's current text back to [Device], keyed by the class name
 * kept in the list's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OPOSSet
{
    public class FrmMain : Form
    {
        private MIRIVIA.MIRIVIA Ini = new MIRIVIA.MIRIVIA();
        /// <summary>
        /// Kept in DeviceClass order, one per class, so callers can index a class by its position.
        /// </summary>
        internal List<ComboBox> Lists = new List<ComboBox>();
        internal Button BtnSave = new Button();

        public FrmMain()
        {
            // Must run before any key is opened below; it sets a static value shared by the whole
            // program.
            Program.REG_PATH_OPOS = Environment.Is64BitOperatingSystem ? Program.REG_PATH_OPOS_64 : Program.REG_PATH_OPOS_32;
            Dictionary<string, string> saved = Ini.LoadValuesFromSection("Device", Program.PATH_OPOS_INI);
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            // Entries are separated by ';'; for example "Scanner;Cash Drawer" gives two rows.
            foreach (string deviceClass in Ini.LoadInfo("OPOS", "DeviceClass", Program.DEFAULT_DEVICECLASS, Program.PATH_OPOS_INI).Split(';'))
            {
                ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Tag = deviceClass };
                // Spaces are removed only for the registry path, so "Cash Drawer" opens key
                // "CashDrawer", while the label and the INI key keep the space.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Program.REG_PATH_OPOS + "\\" + deviceClass.Replace(" ", "")))
                {
                    // A class without a registry key gets an empty list instead of an error.
                    if (key != null)
                        list.Items.AddRange(key.GetSubKeyNames());
                }
                string device;
                if (saved.TryGetValue(deviceClass, out device))
                    list.SelectedItem = device;
                // With two columns, each label and list pair fills one row.
                panel.Controls.Add(new Label { Text = deviceClass });
                panel.Controls.Add(list);
                Lists.Add(list);
            }
            BtnSave.Text = "Save";
            BtnSave.Click += BtnSave_Click;
            panel.Controls.Add(BtnSave);
            Controls.Add(panel);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Every class is written, including ones with no selection.
            foreach (ComboBox list in Lists)
                Ini.SaveInfo("Device", (string)list.Tag, list.Text, Program.PATH_OPOS_INI);
        }
    }
}
