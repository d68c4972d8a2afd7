/*
 * A modal dialog asks the user either to create a database server or to connect to an existing
 * one. ShowWindow runs it on the dispatcher thread, re-invoking itself there when needed. Each
 * button records its choice in Result before setting DialogResult, which closes the window.
 */
using System.Windows;
using JSON.GTA.ControlLibrary;
using System.Threading;

namespace JSON.GTA.DBProviders
{
    public partial class SelectDBServerWay : BaseWindow
    {
        public SelectDBServerWay()
        {
            InitializeComponent();
        }

        public DBServerWay Result { get; private set; }

        public static DBServerWay ShowWindow()
        {
            if (Application.Current.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                var window = new SelectDBServerWay();
                window.Owner = Application.Current.GetActiveWindow();
                // This default covers closing the window without a button, when ShowDialog returns
                // false.
                var result = DBServerWay.Cancel;
                if (window.ShowDialog() ?? false)
                    result = window.Result;
                window = null;
                return result;
            }
            // A call from another thread blocks until the dialog finishes on the UI thread.
            return Application.Current.Dispatcher.Invoke(new System.Func<DBServerWay>(ShowWindow));
        }

        private void Create_Click(object sender, RoutedEventArgs e)
        {
            this.Result = DBServerWay.Create;
            this.DialogResult = true;
        }
        private void Connection_Click(object sender, RoutedEventArgs e)
        {
            this.Result = DBServerWay.Connection;
            this.DialogResult = true;
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is true here as well, so the caller reads Cancel from Result rather
            // than from the default.
            this.Result = DBServerWay.Cancel;
            this.DialogResult = true;
        }

        public enum DBServerWay
        {
            Cancel,
            Connection,
            Create
        }
    }
}
