/*
 * Shows a modal message dialog with either an OK button or Yes/No buttons and returns the user's
 * choice as a bool. Each static ShowDialog overload builds a fresh window, stores it in a shared
 * static field, sets up buttons and icon, then blocks until the window closes. The button handlers
 * set DialogResult, true for OK or Yes and false for No, and the overload returns that value.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace STJobOrder
{
    /// <summary>
    /// BKMessageBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BKMessageBox : Window
    {
        public enum MessageBoxButtonType
        {
            OK,
            YesNo,
        }
        public enum MessageBoxImage
        {
            Question,
            Information,
            Error,
            None,
        }

        /// <summary>
        /// Holds the most recently created dialog; each ShowDialog call replaces it before showing.
        /// </summary>
        static BKMessageBox _messageBox = null;

        /// <summary>
        /// Defaults to the OK button only and no image.
        /// </summary>
        public static bool ShowDialog(string msg)
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(MessageBoxButtonType.OK);
            _messageBox.SetImage(MessageBoxImage.None);
            return _messageBox.ShowDialog().Value;
        }
        public static bool ShowDialog(string msg, MessageBoxButtonType btn)
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(btn);
            _messageBox.SetImage(MessageBoxImage.None);
            return _messageBox.ShowDialog().Value;
        }
        public static bool ShowDialog(string msg, MessageBoxButtonType btn, MessageBoxImage img)
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(btn);
            _messageBox.SetImage(img);
            return _messageBox.ShowDialog().Value;
        }

        /// <summary>
        /// Only sets the message text. Because SetButton and SetImage are private, code that uses
        /// this constructor directly cannot set up the buttons.
        /// </summary>
        public BKMessageBox(string message)
        {
            InitializeComponent();

            txtMessage.Text = message;
        }

        void SetButton(MessageBoxButtonType type)
        {
            switch (type)
            {
                case MessageBoxButtonType.OK:
                    // OK mode shows only the OK button, makes it the Enter-key default and gives
                    // it focus; Yes and No are collapsed.
                    OK.Visibility = Visibility.Visible;
                    OK.IsDefault = true;
                    Yes.Visibility = Visibility.Collapsed;
                    No.Visibility = Visibility.Collapsed;
                    OK.Focus();
                    break;
                case MessageBoxButtonType.YesNo:
                    // YesNo mode changes no visibility here and only makes Yes the Enter-key
                    // default.
                    Yes.IsDefault = true;
                    break;
                default:
                    break;
            }
        }

        void SetImage(MessageBoxImage icon)
        {
            // Maps the icon choice to a resource path; None goes to the default branch and keeps
            // the empty string.
            string strRes = "";
            switch (icon)
            {
                case MessageBoxImage.Question:
                    strRes = string.Format("/Resources/question_px256.png");
                    break;
                case MessageBoxImage.Information:
                    strRes = string.Format("/Resources/info_px256.png");
                    break;
                case MessageBoxImage.Error:
                    strRes = string.Format("/Resources/warning_px128.png");
                    break;
                default:
                    break;
            }
            var source = new Uri(strRes, UriKind.RelativeOrAbsolute);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting true here means the OK-only overloads report true whenever the user
            // acknowledges the message.
            this.DialogResult = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Closes through the system command without setting DialogResult.
        /// </summary>
        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            // No is the only button that yields false.
            this.DialogResult = false;
            Close();
        }
    }
}
