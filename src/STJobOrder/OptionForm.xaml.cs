/*
 * Runs a settings dialog that edits a list of operator IDs with levels and the factory location.
 * On load, the ID XML file is read into a DataTable bound to the grid, and the location is read
 * from the main window's config file. Add and delete change only the in-memory table. Submit
 * writes the table back, rewrites the config, and hands the new location code to the main window,
 * while Cancel closes without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Linq;
using System.IO;

namespace STJobOrder
{
    /// <summary>
    /// Interaction logic for Option.xaml
    /// </summary>
    public partial class OptionForm : Window
    {
        private string confFile = Environment.CurrentDirectory + "\\Config\\Config.xml";
        /// <summary>
        /// Resolved against the process's current directory when the form is created, not the
        /// executable's folder.
        /// </summary>
        public string IDInfoFile = Environment.CurrentDirectory + "\\Config\\STracker_Id.xml";

        private MainWindow mainWindow = null;
        private System.Data.DataTable IdTable;
        private System.Data.DataTable ModelTable;

        public OptionForm(MainWindow wnd)
        {
            mainWindow = wnd;
            InitializeComponent();
        }

        #region TopBar Button 이벤트

        /// <summary>
        /// Only the first table of the loaded DataSet is used. The two locations are added before
        /// ReadOption runs because its SelectedIndex values 0 and 1 refer to them in this order.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(IDInfoFile);
            IdTable = ds.Tables[0];

            System.Data.DataView view = new System.Data.DataView(IdTable);
            dataGridId.ItemsSource = view;

            FactoryLocation.Items.Add("Vietnam");
            FactoryLocation.Items.Add("Korea");

            ReadOption();
        }

        /// <summary>
        /// Returns false only when the config file is missing. A missing FactoryLocation element
        /// selects Vietnam, while an unknown code leaves the selection as it was.
        /// </summary>
        private bool ReadOption()
        {
            bool result = true;

            if (System.IO.File.Exists(mainWindow.ConfigFile))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                doc.Load(mainWindow.ConfigFile);

                System.Xml.XmlNode root = doc.SelectSingleNode("/Root");

                if (root != null)
                {
                    if (root["FactoryLocation"] != null)
                    {
                        switch (root["FactoryLocation"].InnerText)
                        {
                            case "F" : // Vietnam = "F"
                                FactoryLocation.SelectedIndex = 0;
                                break;
                            case "3" : // Korea = "3"
                                FactoryLocation.SelectedIndex = 1;
                                break;
                        }
                    }
                    else
                        FactoryLocation.SelectedIndex = 0;
                }
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// Replaces the whole config file with a single Root/FactoryLocation element. Index 0 saves
        /// "F" and index 1 saves "3"; with no selection (index -1), an empty string is written and
        /// also passed to the main window.
        /// </summary>
        private void SaveOption()
        {
            XDocument xdoc = new XDocument();

            string strLocation = "";
            switch(FactoryLocation.SelectedIndex)
            {
                case 0:
                    strLocation = "F";
                    break;
                case 1:
                    strLocation = "3";
                    break;
            }

            XElement xmlRoot = new XElement("Root",
                                new XElement("FactoryLocation", strLocation));

            xdoc.Add(xmlRoot);
            xdoc.Save(mainWindow.ConfigFile);

            mainWindow.FactoryLocation = strLocation;
        }

        private void AddId_Click(object sender, RoutedEventArgs e)
        {
            DoAddId();
        }

        /// <summary>
        /// Empty input is ignored silently. Only the length is checked, so any 8 characters pass,
        /// and an ID already in the table is added again.
        /// </summary>
        private void DoAddId()
        {
            if (txtId.Text == "")
                return;

            if (txtId.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("ID must be entered in 8 digits!");
                return;
            }

            System.Data.DataRow row = IdTable.NewRow();
            row["ID"] = txtId.Text;
            // A cleared or indeterminate checkbox both give "user".
            row["Level"] = (bSu.IsChecked == true) ? "su" : "user";
            IdTable.Rows.Add(row);
            txtId.Text = "";
        }

        /// <summary>
        /// The operator's own row is refused by exact string match against mainWindow.Operator.
        /// Other rows are removed from the table only; the file changes on Submit.
        /// </summary>
        private void DeleteID_Click(object sender, RoutedEventArgs e)
        {
            int SelectedIndex = dataGridId.SelectedIndex;
            if (SelectedIndex < 0)
                return;

            System.Data.DataRowView rowView = dataGridId.SelectedItem as System.Data.DataRowView;
            if (rowView == null)
                return;

            if (rowView.Row["ID"].ToString() == mainWindow.Operator)
            {
                BKMessageBox.ShowDialog("You cannot delete yourself!");
                return;
            }

            rowView.Row.Delete();
        }

        /// <summary>
        /// The ID file is written first, so if WriteXml throws, SaveOption and Close are not
        /// reached.
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            IdTable.WriteXml(IDInfoFile);

            SaveOption();

            this.Close();

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        /// <summary>
        /// Pressing Enter in the ID box does the same as the Add button.
        /// </summary>
        private void txtId_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                DoAddId();
            }
        }
    }
}
