/*
 * Controls access to the main window. It validates a lot number and an operator ID, confirms the
 * ID is registered in an XML file, loads DB settings through the main window, and checks that the
 * lot is not already in the JobOrder table. Only when every check passes does it set a success
 * flag and close. The Closing handler then passes the ID and lot to the main window and shows it;
 * any other close shuts the main window down.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Data;
using System.IO;
using System.Linq;

namespace STJobOrder
{
    /// <summary>
    /// LoginForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginForm : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// Set only at the end of LogIn_Click; Window_Closing reads it to decide whether to show or
        /// close the main window.
        /// </summary>
        bool bLoginSuccess = false;

        public LoginForm(MainWindow wnd)
        {
            mainWindow = wnd;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void LogIn_Click(object sender, RoutedEventArgs e)
        {
            if (txtLOT.Text == "" || txtID.Text == "")
            {
                BKMessageBox.ShowDialog("Please fill required fields.");
                return;
            }

            // Only the character count is checked: a 7-character lot such as ABC1234 is rejected
            // here, while any 8 characters pass.
            if (txtLOT.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("Lot number must be entered in 8 digits.");
                return;
            }
            if (txtID.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("ID must be entered in 8 digits.");
                return;
            }

            // operator ID must be registered.
            string strfile = mainWindow.IDInfoFile;
            if (File.Exists(strfile))
            {
                DataSet ds = new DataSet();
                // Only the first table of the XML data is searched, on its ID column.
                ds.ReadXml(strfile);

                DataTable tbl = ds.Tables[0];
                // Single quotes are doubled so the ID stays a literal inside the DataTable filter
                // expression. A match on any row counts as registered.
                DataRow[] rows = tbl.Select("ID = '" + txtID.Text.Replace("'", "''") + "'");
                if (rows.Count() <= 0)
                {
                    BKMessageBox.ShowDialog("Only registered IDs can log in.");
                    return;
                }
            }
            else
            {
                BKMessageBox.ShowDialog("'STracker_Id' file could not be found!");
                return;
            }

            // Must run before CheckLOT, which builds its connection string from mainWindow.dbConf.
            if (!mainWindow.ReadDBInfo())
            {
                BKMessageBox.ShowDialog("DB information could not be found!");
                return;
            }

            // check if the same LOT exists in DB
            string msg = "";
            if (!CheckLOT(txtLOT.Text, ref msg))
            {
                BKMessageBox.ShowDialog(msg);
                return;
            }

            // LOGIN SUCCESS. Set flag for this Form
            bLoginSuccess = true;
            Close();
        }

        /// <summary>
        /// Returns true only when the connection opens and the query finds no row with this lot
        /// number; when it returns false, msg holds the text to show. The lot is passed as a SQL
        /// parameter, not joined into the query text.
        /// </summary>
        bool CheckLOT(string strLot, ref string msg)
        {
            // SQL Server 연결 문자열
            string strConn = string.Format(@"server = {0},1433; uid = {1}; pwd = {2}; database = {3}"
                                            , mainWindow.dbConf.IP, mainWindow.dbConf.UserID, mainWindow.dbConf.Pwd, "DB_S-Tracker");

            // 연결 객체 생성
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection();
            cnn.ConnectionString = strConn;                                     // 연결 문자열 적용

            //  명령 객체 생성 (Select 쿼리문 사용)
            System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand();
            selectCmd.Connection = cnn;
            selectCmd.CommandText = "select * from JobOrder where JobOrder_Lot_No = @param1";
            selectCmd.Parameters.AddWithValue("@param1", strLot);

            try
            {
                cnn.Open();                                                         // SQL 서버에 연결
            }
            catch (Exception)
            {
                msg = "Failed to open DB!";
                BkLogger.Logger.Instance.Error("DB 연결 실패!");
                return false;
            }

            // If Open returned without throwing but the state is not Open, the method falls
            // through to return false and leaves msg unchanged.
            if (cnn.State == ConnectionState.Open)
            {
                try
                {
                    using (System.Data.SqlClient.SqlDataReader rs = selectCmd.ExecuteReader())      // 데이터 읽기
                    {
                        if (rs.Read())
                        {
                            msg = "The same LOT exists!";
                            return false;
                        }
                        else
                        {
                            // Closing here and again in finally causes no problem, because
                            // SqlConnection.Close on a closed connection does nothing.
                            cnn.Close();
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    msg = "Failed to get data from DB.!";
                    BkLogger.Logger.Instance.Error("Failed to get data from DB.");
                    return false;
                }
                finally
                {
                    cnn.Close();
                }
            }
            return false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, including Cancel and the title-bar close command, so a failed
            // or cancelled login also closes the main window.
            if (bLoginSuccess)
            {
                mainWindow.Operator = txtID.Text;
                mainWindow.LOT = txtLOT.Text;
                mainWindow.Show();
            }
            else
            {
                mainWindow.Close();
            }
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
    }


    /// <summary>
    /// Connection settings that CheckLOT reads for the server address, user and password; the port
    /// 1433 and the database name are fixed there.
    /// </summary>
    public class DBConf
    {
        public string IP;
        public string UserID;
        public string Pwd;

        public DBConf()
        {
        }
    }
}
