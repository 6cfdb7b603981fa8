/*
 * Lets an operator register a packing job order for one LOT. The window checks the chosen line,
 * packing type, color and nation, builds an SKU, inserts one row into the JobOrder table, then
 * fills, prints and saves an Excel workbook copied from a template. Login runs as a modal dialog
 * from the constructor. Window_Loaded then shows LOT and Operator, unlocks Option for users whose
 * level is "su" and builds the CSV file name from FactoryLocation. Submit_Click runs confirmation,
 * then the database insert, then the workbook, and passes the choices to SaveToDB and
 * MakeExcelJobOrder through the jobOrderData field. SaveToDB builds its connection from dbConf,
 * which ReadDBInfo fills.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Xml;

using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

using Window = System.Windows.Window;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;

namespace STJobOrder
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Selects the CSV name in MakeCsvFileName, where "F" and "3" are the handled values;
        /// Window_Loaded falls back to "F" when Config.xml doesn't supply one.
        /// </summary>
        public string FactoryLocation;
        /// <summary>
        /// Operator and LOT are read in Window_Loaded, so they need values before the window loads;
        /// Operator is matched against the Id column of IDInfoFile, and both go into the database
        /// row.
        /// </summary>
        public string Operator;
        public string LOT;
        /// <summary>
        /// Both paths are built from Environment.CurrentDirectory when the window is constructed,
        /// so they follow the process working directory, not the executable's folder.
        /// </summary>
        public string IDInfoFile = Environment.CurrentDirectory + "\\Config\\STracker_Id.xml";
        public readonly string ConfigFile = Environment.CurrentDirectory + "\\Config\\Config.xml";

        /// <summary>
        /// Holds the server address, user and password that ReadDBInfo copies from db.xml and
        /// SaveToDB puts into its connection string.
        /// </summary>
        public DBConf dbConf = new DBConf();
        /// <summary>
        /// Collects one submission's choices. The code fields (PackingType, ColorCode, Nation) are
        /// joined into the SKU, while descriptions and numbers appear in the confirmation message,
        /// the database row and the workbook. Every value is a string, LineNo and Quantity
        /// included.
        /// </summary>
        private class JobOrderData
        {
            public string LineNo;
            public string Quantity;
            public string PackingType;
            public string PackingDescription;
            public string ColorCode;
            public string ColorNo;
            public string ColorName;
            public string Nation;
            public string SKU;
        }
        /// <summary>
        /// Replaced by a new instance on each Submit_Click before SaveToDB and MakeExcelJobOrder
        /// run, so both see the current submission's choices.
        /// </summary>
        private JobOrderData jobOrderData;
        private string CsvFileName;
        /// <summary>
        /// Set by MakeExcelJobOrder to the workbook path; PrintJobOrderExcel does nothing while it
        /// is empty, because File.Exists returns false for an empty path.
        /// </summary>
        private string JobOrderFile = "";

        public MainWindow()
        {
            InitializeComponent();
            // The window is hidden and the login form shown modally with this window as its
            // argument, so the constructor doesn't return until that dialog closes.
            this.Hide();

            LoginForm loginForm = new LoginForm(this);
            loginForm.ShowDialog();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after login, because the login dialog blocks in the constructor; LOT and
            // Operator are shown as they stand at that point.
            txtLOT.Text = LOT;
            txtOperator.Text = Operator;

            // Only a "su" level unlocks the Option button; any other level leaves its enabled
            // state as it was.
            if (GetUserLevel() == true)
            {
                Option.IsEnabled = true;
            }

            // If Config.xml is missing or has no FactoryLocation element under Root,
            // FactoryLocation is set to "F", so MakeCsvFileName gets a handled value.
            if (ReadOption() == false)
            {
                FactoryLocation = "F";
            }

            // Must follow ReadOption, since the CSV name depends on FactoryLocation.
            MakeCsvFileName();
        }

        /// <summary>
        /// Returns true only when Config.xml exists and has /Root/FactoryLocation, whose text is
        /// taken as is, so a value other than "F" or "3" is accepted here. A file that isn't
        /// well-formed XML makes Load throw, and nothing here catches it.
        /// </summary>
        private bool ReadOption()
        {
            bool result = false;
            if (File.Exists(ConfigFile))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(ConfigFile);

                XmlNode node = xml.SelectSingleNode("/Root");

                if (node != null &&
                    node["FactoryLocation"] != null)
                {
                    FactoryLocation = node["FactoryLocation"].InnerText;
                    result = true;
                }
            }

            return result;
        }
        private bool GetUserLevel()
        {
            bool result = false;
            DataSet ds = new DataSet();
            // ReadXml loads the id file into a DataSet, and only its first table is searched. A
            // missing file, no tables, or a table without Id or Level columns throws out of this
            // method.
            ds.ReadXml(IDInfoFile);
            DataTable table = ds.Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // The loop stops at the first row whose Id equals Operator, so with duplicate ids
                // only that row's Level counts; no matching row returns false.
                if (table.Rows[i]["Id"].ToString() == Operator)
                {

                    if (table.Rows[i]["Level"].ToString() == "su")
                    {
                        result = true;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when db.xml exists with a DBInfo root holding Addr, User and Pwd. All
        /// three are checked before any is copied, so on false dbConf is left untouched and never
        /// ends up partly updated.
        /// </summary>
        public bool ReadDBInfo()
        {
            string dbInfoPath = Environment.CurrentDirectory + "\\Config\\db.xml";
            if (File.Exists(dbInfoPath))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(dbInfoPath);

                XmlNode parent = xml.SelectSingleNode("/DBInfo");

                if (parent != null)
                {
                    if (parent["Addr"] == null || parent["User"] == null || parent["Pwd"] == null)
                    {
                        return false;
                    }

                    dbConf.IP = parent["Addr"].InnerText;
                    dbConf.UserID = parent["User"].InnerText;
                    dbConf.Pwd = parent["Pwd"].InnerText;

                    return true;
                }
            }

            return false;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            bool result = true;
            // An empty quantity is rejected before any other choice is checked.
            if (txtQuantity.Text == "")
            {
                BKMessageBox.ShowDialog("Please enter quantity.");
                return;
            }

            jobOrderData = new JobOrderData();
            // The non-short-circuit &= makes every getter run, so all out fields are assigned even
            // when an earlier choice is missing; a single false still blocks the submission.
            result &= GetLineNo(out jobOrderData.LineNo);
            result &= GetPackingType(out jobOrderData.PackingType, out jobOrderData.PackingDescription);
            result &= GetColor(out jobOrderData.ColorCode, out jobOrderData.ColorName, out jobOrderData.ColorNo);
            result &= GetNation(out jobOrderData.Nation);

            if (result == false)
            {
                BKMessageBox.ShowDialog("You have to choose all the items!");
                return;
            }

            jobOrderData.Quantity = txtQuantity.Text;

            string message = string.Format("Line No. : {0} \r\n" +
                                    "Packing Quantity : {1} \r\n" +
                                    "Packing Type : {2} \r\n" +
                                    "Color : {3} \r\n" +
                                    "Nation : {4} \r\n\r\n" +
                                    "Do you agree to register??",
                                    jobOrderData.LineNo,
                                    txtQuantity.Text,
                                    jobOrderData.PackingDescription,
                                    jobOrderData.ColorName,
                                    jobOrderData.Nation);

            // Nothing is stored until the operator answers Yes; No leaves the form as it is for
            // another try.
            bool messageRet = BKMessageBox.ShowDialog(message, BKMessageBox.MessageBoxButtonType.YesNo);
            if (messageRet == false)
            {
                return;
            }

            // Example: TwoPack ("M"), Black ("B") and KR give "EI-T7300" + "M" + "B" + "EG" + "KR"
            // = "EI-T7300MBEGKR". The same pieces are written to separate cells in row 12 of the
            // workbook.
            jobOrderData.SKU = "EI-T7300"
                + jobOrderData.PackingType
                + jobOrderData.ColorCode
                + "EG"
                + jobOrderData.Nation;

            // SaveToDB reports its own failures and returns false, so no workbook is made without
            // a row.
            if (SaveToDB() == false)
            {
                return;
            }
            // MakeExcelJobOrder returns false when writing, printing or saving fails, so Submit
            // stays enabled after a partial failure.
            if (MakeExcelJobOrder() == true)
            {
                BKMessageBox.ShowDialog("Registration is complete.");
                // After success Submit is disabled, so this form can't insert a second row for the
                // LOT, and Print is enabled to reprint the saved workbook.
                this.Submit.IsEnabled = false;
                this.Print.IsEnabled = true;
            }
        }

        private void MakeCsvFileName()
        {
            // LOT needs at least six characters, or Insert throws. Example: LOT "123456789"
            // becomes "123456_789", so either format ends in "_20123456_789.csv".
            string bookingNo = LOT.Insert(6, "_");
            // A FactoryLocation other than "F" or "3" matches no case and leaves CsvFileName as it
            // was, which is null before the first match.
            switch (FactoryLocation)
            {
                case "F":
                    CsvFileName = string.Format("EI-T7300-NORVIVIO_20{0}.csv", bookingNo);
                    break;
                case "3":
                    CsvFileName = string.Format("EI-T7300-PRITEVIK_20{0}.csv", bookingNo);
                    break;
            }

            txtCsvFileName.Text = CsvFileName;
        }

        private bool GetLineNo(out string LineNo)
        {
            if (cmbLineNo.SelectedIndex == -1)
            {
                LineNo = null;
                return false;
            }

            // The combo box index is zero-based and line numbers start at one, so index 2 gives
            // "3"; the items' own text isn't read.
            LineNo = (cmbLineNo.SelectedIndex + 1).ToString();

            BkLogger.Logger.Instance.Info("selected line number : " + LineNo);

            if (LineNo == null || LineNo == "")
            {
                return false;
            }
            return true;
        }

        private bool GetPackingType(out string packingType, out string description)
        {
            // IsChecked is a nullable bool, hence the comparison with true. Neither button checked
            // yields nulls and false.
            if (SinglePack.IsChecked == true)
            {
                packingType = "B";
                description = "SinglePack";
            }
            else if (TwoPack.IsChecked == true)
            {
                packingType = "M";
                description = "TwoPack";
            }
            else
            {
                packingType = null;
                description = null;
            }

            if (packingType == null || packingType == "")
            {
                return false;
            }

            return true;
        }

        private bool GetColor(out string colorCode, out string description, out string colorNo)
        {
            // Each color sets three values together: the code used in the SKU, the number stored
            // in JobOrder_ColorNo and shown in the workbook, and the display name.
            if (DenimBlue.IsChecked == true)
            {
                colorCode = "L";
                colorNo = "431";
                description = "Denim Blue";
            }
            else if (Black.IsChecked == true)
            {
                colorCode = "B";
                colorNo = "432";
                description = "Black";
            }
            else
            {
                colorCode = null;
                colorNo = null;
                description = null;
            }

            if (colorCode == null || colorCode == "")
            {
                return false;
            }

            return true;
        }

        private bool GetNation(out string nation)
        {
            // If several buttons are checked, the first one in this order wins. The two-letter
            // code goes into the SKU suffix and the JobOrder_Domation column.
            if (EU.IsChecked == true)
            {
                nation = "EU";
            }
            else if (KR.IsChecked == true)
            {
                nation = "KR";
            }
            else if (US.IsChecked == true)
            {
                nation = "US";
            }
            else if (UW.IsChecked == true)
            {
                nation = "UW";
            }
            else if (WW.IsChecked == true)
            {
                nation = "WW";
            }
            else if (BR.IsChecked == true)
            {
                nation = "BR";
            }
            else if (IN.IsChecked == true)
            {
                nation = "IN";
            }
            else if (MX.IsChecked == true)
            {
                nation = "MX";
            }
            else if (TW.IsChecked == true)
            {
                nation = "TW";
            }
            else if (ZA.IsChecked == true)
            {
                nation = "ZA";
            }
            else if (AR.IsChecked == true)
            {
                nation = "AR";
            }
            else if (CA.IsChecked == true)
            {
                nation = "CA";
            }
            else if (ID.IsChecked == true)
            {
                nation = "ID";
            }
            else
            {
                nation = null;
            }

            if (nation == null || nation == "")
            {
                return false;
            }

            return true;
        }

        private bool SaveToDB()
        {
            // The server is addressed on port 1433 and the database name is fixed; the credentials
            // come from dbConf, so ReadDBInfo needs to have succeeded first.
            string conString = string.Format("server = {0},1433; uid = {1}; pwd = {2}; database = {3}",
                dbConf.IP, dbConf.UserID, dbConf.Pwd, "DB_S-Tracker");

            SqlConnection dbCon = new SqlConnection(conString);
            SqlCommand dbCmd = new SqlCommand();
            dbCmd.Connection = dbCon;

            dbCmd.CommandText = "insert into JobOrder(JobOrder_Maker,JobOrder_Operator,JobOrder_Production_Date,JobOrder_Line_No, JobOrder_Lot_No,JobOrder_Quantity,JobOrder_Type,JobOrder_ColorNo, JobOrder_Domation, JobOrder_SKU, JobOrder_Result, JobOrder_CSV_File) values (@param1,@param2,@param3, @param4, @param5, @param6, @param7, @param8, @param9,@param10,@param11,@param12)";
            // Values are bound as parameters, not concatenated into the SQL text. Maker and Result
            // are constants, and the production date uses the same format as the workbook's F7
            // cell.
            dbCmd.Parameters.AddWithValue("@param1", "NORBEREX");
            dbCmd.Parameters.AddWithValue("@param2", Operator);
            // The en-US culture fixes the AM/PM designator; "tt" places it before the 12-hour
            // "hh".
            dbCmd.Parameters.AddWithValue("@param3", DateTime.Now.ToString("yyyy-MM-dd tt hh:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
            dbCmd.Parameters.AddWithValue("@param4", jobOrderData.LineNo);
            dbCmd.Parameters.AddWithValue("@param5", LOT);
            dbCmd.Parameters.AddWithValue("@param6", jobOrderData.Quantity);
            dbCmd.Parameters.AddWithValue("@param7", jobOrderData.PackingDescription);
            dbCmd.Parameters.AddWithValue("@param8", jobOrderData.ColorNo);
            dbCmd.Parameters.AddWithValue("@param9", jobOrderData.Nation);
            dbCmd.Parameters.AddWithValue("@param10", jobOrderData.SKU);
            dbCmd.Parameters.AddWithValue("@param11", "PASS");
            dbCmd.Parameters.AddWithValue("@param12", CsvFileName);

            // If Open fails, the method returns before creating a transaction or command. If the
            // insert fails, it closes the connection and returns false.
            try
            {
                dbCon.Open();
            }
            catch (Exception e)
            {
                BKMessageBox.ShowDialog("Failed to open DB!");
                BkLogger.Logger.Instance.Error("failed to open DB! : " + e.Message);
                return false;
            }

            try
            {
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                BKMessageBox.ShowDialog("Failed to save data to DB!");
                BkLogger.Logger.Instance.Error("Failed to save data to DB! : " + e.Message);
                dbCon.Close();
                return false;
            }

            // Reached only after a successful insert; both failure paths return before it.
            dbCon.Close();

            BkLogger.Logger.Instance.Info("DB 저장 완료.");
            return true;
        }

        private bool MakeExcelJobOrder()
        {
            // Without the template no workbook is made, though the row from SaveToDB has already
            // been inserted.
            string templatePath = Environment.CurrentDirectory + "\\Template\\JobOrder.xlsm";
            if (!File.Exists(templatePath))
            {
                BKMessageBox.ShowDialog("Template could not be found!");
                return false;
            }

            // Named after LOT, e.g. LOT "123456789" gives JobOrder\JobOrder_123456789.xlsm under
            // the working directory.
            JobOrderFile = Environment.CurrentDirectory + string.Format("\\JobOrder\\JobOrder_{0}.xlsm", LOT);

            // Tries up to five times to create the folder. DirectoryInfo is rebuilt after each
            // Create because its Exists value is cached when the object is built.
            int count = 5;
            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(JobOrderFile));
            while(!di.Exists && count > 0)
            {
                BkLogger.Logger.Instance.Info("JobOrder 폴더를 생성합니다.");
                --count;
                di.Create();
                di = new DirectoryInfo(Path.GetDirectoryName(JobOrderFile));
            }

            // A count of zero means all five attempts were used, and the method stops with false.
            if (count == 0)
            {
                BkLogger.Logger.Instance.Error("Failed to create JobOrder folder!");
                return false;
            }

            try
            {
                // File.Copy without the overwrite flag throws when the target already exists, so
                // an existing workbook for this LOT ends in the catch below.
                File.Copy(templatePath, JobOrderFile);
                BkLogger.Logger.Instance.Info("Template 파일을 복사했습니다 ");
            }
            catch (Exception e)
            {
                BKMessageBox.ShowDialog("The Job Order cannot be saved because the template file cannot be copied.!");
                BkLogger.Logger.Instance.Error(e.Message);
                return false;
            }
            
            
            Application app = null;
            Workbook wb = null;
            Worksheet ws = null;

            try
            {
                // Creates a COM object from the class id and casts it to the Excel Application
                // interface, kept hidden. A sheet lookup by a name the workbook lacks lands in the
                // catch like a failed Open.
                app = (Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                app.Visible = false;
                wb = app.Workbooks.Open(JobOrderFile);

                

                ws = wb.Sheets["작업지시서(포장)"];
                BkLogger.Logger.Instance.Info("Excel workbook open : " + JobOrderFile);
            }
            catch (Exception e)
            {
                BkLogger.Logger.Instance.Error(e.HResult + " : " + e.Message);

                BKMessageBox.ShowDialog("Failed to open Excel file.");
                // app is null if creation itself failed; otherwise Quit ends the hidden instance
                // before the references are released.
                if (app != null)
                {
                    app.Quit();
                }
                ReleaseExcelObject(wb);
                ReleaseExcelObject(app);
                return false;
            }


            try
            {
                string dateString = DateTime.Now.ToString("yyyy-MM-dd tt hh:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                // Cells are addressed by row number and column letter: F7 gets the time, row 12
                // splits the SKU into its parts, and rows 14 to 16 repeat the choices with
                // descriptions, e.g. "TwoPack (M)" and "Black / 432 (B)".
                ws.Cells[7, "F"].Value = dateString;
                ws.Cells[8, "D"].Value = jobOrderData.LineNo;
                ws.Cells[8, "F"].Value = LOT;
                ws.Cells[9, "F"].Value = jobOrderData.Quantity;
                ws.Cells[12, "C"].Value = "EI-T7300";
                ws.Cells[12, "E"].Value = jobOrderData.PackingType;
                ws.Cells[12, "F"].Value = jobOrderData.ColorCode;
                ws.Cells[12, "G"].Value = "EG";
                ws.Cells[12, "H"].Value = jobOrderData.Nation;
                ws.Cells[14, "C"].Value = string.Format("{0} ({1})", jobOrderData.PackingDescription, jobOrderData.PackingType);
                ws.Cells[15, "C"].Value = string.Format("{0} / {1} ({2})", jobOrderData.ColorName, jobOrderData.ColorNo, jobOrderData.ColorCode);
                ws.Cells[16, "C"].Value = jobOrderData.Nation;
                ws.Cells[18, "C"].Value = CsvFileName;

                BkLogger.Logger.Instance.Info("Job Order 파일을 출력합니다. ");
                // Prints one copy without preview or print-to-file before the workbook is saved,
                // so a print error also skips the save and reaches the catch.
                ws.PrintOutEx(Type.Missing, Type.Missing, 1, false, Type.Missing, false);

                // Save writes the filled cells into the copy under JobOrder, which
                // PrintJobOrderExcel later reopens.
                wb.Save();
                wb.Close(Missing.Value, Missing.Value, Missing.Value);
                app.Quit();

                BkLogger.Logger.Instance.Info("저장 완료");
            }
            catch (Exception e)
            {
                BkLogger.Logger.Instance.Error("exception : " + e.Message + " : " + e.HResult);
                BKMessageBox.ShowDialog("Failed to write job order file!");
                // The unsaved changes are dropped so that Quit doesn't wait on a save prompt.
                wb.Close(false, Missing.Value, Missing.Value);
                app.Quit();
                return false;
            }
            finally
            {
                // Runs on success and failure alike, releasing the sheet, then the workbook, then
                // the application.
                ReleaseExcelObject(ws);
                ReleaseExcelObject(wb);
                ReleaseExcelObject(app);
            }
            


            return true;
        }

        private void PrintJobOrderExcel()
        {
            // Reopens the saved workbook in a hidden Excel, prints the same sheet with Excel's
            // default print settings and saves it again; when JobOrderFile names no file nothing
            // is shown.
            if (JobOrderFile != null && File.Exists(JobOrderFile))
            {
                Application app = null;
                Workbook wb = null;
                Worksheet ws = null;

                try
                {
                    app = (Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    app.Visible = false;
                    wb = app.Workbooks.Open(JobOrderFile);
                    ws = wb.Sheets["작업지시서(포장)"];
                }
                catch (Exception)
                {
                    BKMessageBox.ShowDialog("Failed to open Excel file.");
                    if (app != null)
                    {
                        app.Quit();
                    }
                    ReleaseExcelObject(wb);
                    ReleaseExcelObject(app);
                    return;
                }



                // As on the submit path, a COM error while printing or closing is shown, Excel is
                // quit and the objects are released.
                try
                {
                    ws.PrintOutEx();

                    wb.Save();
                    wb.Close(Missing.Value, Missing.Value, Missing.Value);
                    app.Quit();
                }
                catch (Exception e)
                {
                    BkLogger.Logger.Instance.Error("exception : " + e.Message + " : " + e.HResult);
                    BKMessageBox.ShowDialog("Failed to print job order file!");
                    wb.Close(false, Missing.Value, Missing.Value);
                    app.Quit();
                }
                finally
                {
                    ReleaseExcelObject(ws);
                    ReleaseExcelObject(wb);
                    ReleaseExcelObject(app);
                }
            }
        }

        private void Option_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets this window and runs modally; afterwards the CSV name and its text
            // box are rebuilt from FactoryLocation as it then stands.
            OptionForm optionForm = new OptionForm(this);
            optionForm.ShowDialog();

            MakeCsvFileName();
        }

        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Every window command bound to this handler is always allowed.
            e.CanExecute = true;
        }

        private void CommandBinding_Minimize(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void CommandBinding_Maximize(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void CommandBinding_Restore(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        private void CommandBinding_Close(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        private void txtQuantity_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the last character of the incoming text is tested; when it isn't a digit,
            // Handled stops the input from reaching the box. Example: "7" passes, "-" is dropped.
            if (!char.IsDigit(e.Text, e.Text.Length - 1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decrements the runtime wrapper's reference count for the given COM object and skips
        /// null. GC.Collect runs in finally on every call, even for null, and an exception from the
        /// release is rethrown to the caller.
        /// </summary>
        private static void ReleaseExcelObject(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
            catch (Exception ex)
            {
                obj = null;
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            // Submit_Click enables Print after a full success, when JobOrderFile names the
            // workbook just written.
            PrintJobOrderExcel();
        }
    }
}
