#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AQLCalculator;

#endregion

namespace AQL_Calculator.Controls.Example
{
    /// <summary>
    /// Shows the sample-size code letter for the lot size typed in and the inspection level picked.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainController _controller = new MainController();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        [STAThread]
        public static void Main() => new Application().Run(new MainWindow());

        public MainWindow()
        {
            InitializeComponent();

            // The selected item travels as the event's OriginalSource.
            LevelSnap.ItemSelected += (sender, e) => ShowCodeLetter(((RoutedEventArgs) e).OriginalSource);
            ((DependencyObject) LotSizeInput, IntValueTextInput.ValueProperty).ToObservable<int>()
                .Subscribe(_ => ShowCodeLetter(LevelSnap.SelectedElement))
                .AddTo(_subscriptions);
            Closed += (sender, e) => _subscriptions.ForEach(s => s.Dispose());
        }

        private void ShowCodeLetter(object levelItem)
        {
            var level = (string) ((Label) levelItem).Content;
            try
            {
                ResultText.Text = "Code letter: " + _controller.GetSampleSizeLetterCode(level, LotSizeInput.Value);
            }
            catch (Exception e)
            {
                ResultText.Text = e.Message;
            }
        }
    }
}
