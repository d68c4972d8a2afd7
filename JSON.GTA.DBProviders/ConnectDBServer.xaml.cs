/*
 * A modal dialog collects a server name, login and password, builds a SQL Server connection string
 * for a database fixed at construction, and accepts only after a trial connection opens.
 * CreateConnectionString shows the dialog on the application's dispatcher thread, calling itself
 * through the dispatcher when invoked from any other thread, and returns the built string, or null
 * if the dialog is not accepted.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using System.Threading;

namespace JSON.GTA.DBProviders
{
    public partial class ConnectDBServer : BaseWindow
    {
        private const string ConnectionStringFormat = "Data Source={0};User ID={1};Password={2};Database={3}";

        private string _database;
        public ConnectDBServer(string database)
        {
            _database = database;
            InitializeComponent();
        }

        public string ConnectionString
        {
            // The string is rebuilt from the current field contents on every read, so it reflects
            // whatever is typed at that moment.
            get { return string.Format(ConnectionStringFormat, serverName.Text, loginName.Text, loginPassword.Password, _database); }
        }

        private void Connect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var conn = new SqlConnection(this.ConnectionString))
                {
                    // The connection is opened only as a probe. The dialog is accepted only if
                    // Open did not throw.
                    conn.Open();
                    conn.Close();
                }
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                // The dialog stays open after a failed attempt, so the user can correct the fields
                // and retry.
                MessageBox.Show(string.Format(lang.ConnectionFailMessageFormat, ex.Message));
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public static string CreateConnectionString(string database)
        {
            if (Application.Current.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                var window = new ConnectDBServer(database);
                window.Owner = Application.Current.GetActiveWindow();
                var connected = window.ShowDialog();
                // A null or false result, from Cancel or from closing the window, yields null.
                var result = !connected.HasValue || !connected.Value ? null : window.ConnectionString;
                window = null;
                return result;
            }
            // From a non-UI thread, the same call runs on the dispatcher thread and this thread
            // blocks until it returns.
            return Application.Current.Dispatcher.Invoke(new Func<string, string>(CreateConnectionString), database) as string;
        }
    }
}
