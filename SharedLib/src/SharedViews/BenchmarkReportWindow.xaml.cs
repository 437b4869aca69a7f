/*
 * Shows a WPF window with five numbered benchmark slots, each tied to an input name that the
 * constructor reads once from the application settings. For each slot, a Create button calls
 * SnapshotTesting.CreateBenchmark to make the stored benchmark, and a Run button calls
 * RunBenchmark and shows the returned value in that slot's label. Every click builds a new
 * SnapshotTesting from the slot's name, so the stored names are the only state the clicks share.
 * Create should come before Run, as the help text says. A help button shows setup steps, and an
 * exit button closes the window.
 */
using SharedLib.SnapshotTestings;
using System.Windows;

namespace SharedLib.SharedViews
{
    public partial class BenchmarkReportWindow : Window
    {
        /// <summary>
        /// These are set only in the constructor. If a key is missing from the settings,
        /// AppSettings returns null, and that null is passed on to SnapshotTesting unchanged.
        /// </summary>
        private readonly string testname1;
        private readonly string testname2;
        private readonly string testname3;
        private readonly string testname4;
        private readonly string testname5;

        public BenchmarkReportWindow()
        {
            InitializeComponent();

            // Key BenchmarkFile1 feeds testname1, and so on up to 5. The number in each key
            // matches the button pair and label with the same number.
            testname1 = System.Configuration.ConfigurationManager.AppSettings["BenchmarkFile1"];
            testname2 = System.Configuration.ConfigurationManager.AppSettings["BenchmarkFile2"];
            testname3 = System.Configuration.ConfigurationManager.AppSettings["BenchmarkFile3"];
            testname4 = System.Configuration.ConfigurationManager.AppSettings["BenchmarkFile4"];
            testname5 = System.Configuration.ConfigurationManager.AppSettings["BenchmarkFile5"];
            
        }

        /// <summary>
        /// Slot 1 run: the value returned by RunBenchmark replaces Label1.Content, so the label
        /// shows only the most recent run. Slots 2 to 5 follow the same pattern with their own name
        /// and label.
        /// </summary>
        private void RunBenchmark1_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname1);
            Label1.Content = snapshotTesting.RunBenchmark();
        }

        /// <summary>
        /// Slot 1 create: any outcome of CreateBenchmark is not shown in the window.
        /// </summary>
        private void CreateBenchmark1_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname1);
            snapshotTesting.CreateBenchmark();
        }

        private void RunBenchmark2_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname2);
            Label2.Content = snapshotTesting.RunBenchmark();
        }

        private void CreateBenchmark2_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname2);
            snapshotTesting.CreateBenchmark();
        }

        private void RunBenchmark3_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname3);
            Label3.Content = snapshotTesting.RunBenchmark();
        }

        private void CreateBenchmark3_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname3);
            snapshotTesting.CreateBenchmark();
        }

        private void RunBenchmark4_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname4);
            Label4.Content = snapshotTesting.RunBenchmark();
        }

        private void CreateBenchmark4_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname4);
            snapshotTesting.CreateBenchmark();
        }

        private void RunBenchmark5_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname5);
            Label5.Content = snapshotTesting.RunBenchmark();
        }

        private void CreateBenchmark5_Button_Click(object sender, RoutedEventArgs e)
        {
            SnapshotTesting snapshotTesting = new SnapshotTesting(testname5);
            snapshotTesting.CreateBenchmark();
        }

        private void Click_HelpButton(object sender, RoutedEventArgs e)
        {
            // The steps are: make the folder, add the numbered input files, press Create, and only
            // then Run. The names can also be changed later in the installed config file.
            MessageBox.Show("Please make folder named ''benchmarking'' into your Local\\SELRANEX AnchorDesign folder \nNow add M_1.MKTAD upto 5. \nPress Create button.\nIn case you want to update benchmark, use Update benchmark before running it.\nYou can change input file names in App.Config before compiling.\nFile names can also be changed in AnchorDesign.exe.config in installed directory.");
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            // Only this window closes.
            this.Close();
        }
    }
}
