/*
 * Lists job postings from a SQLite file in a grid and writes grid edits back to that file.
 * LoadJobs creates the schema if the file is missing, then binds a freshly loaded collection to
 * the grid. Save and Delete both write row by row and then call LoadJobs. The accent combo
 * recolours the whole application through ThemeManager.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MetroDesign;
using WpfApplication.Models;
using WpfApplication.ViewModels;

namespace WpfApplication
{
    /// <summary>
    /// Interaction logic for JobPortal.xaml
    /// </summary>
    public partial class JobPortal : Window
    {
        // The same file that JobData.Delete and MarkAsDeleted open
        private const string DatabaseFile = "database.sqlite";

        /// <summary>
        /// The collection bound to jobGrid. Each LoadJobs replaces it with a new one, so rows held
        /// from before a reload are no longer the grid's rows.
        /// </summary>
        private ObservableCollection<JobData> jobs;

        public JobPortal()
        {
            InitializeComponent();
            LoadJobs();
        }

        private void LoadJobs()
        {
            // Without the schema, loading would query a table that does not exist and throw "no
            // such table".
            if (!File.Exists(DatabaseFile))
            {
                JobData.InitDatabase(DatabaseFile);
            }
            jobs = JobData.Load(DatabaseFile);
            jobGrid.ItemsSource = jobs;
        }

        private void Accent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected item must be an AccentColorMenuData. ChangeAccent uses First, so a name
            // not in ThemeManager.Accents throws InvalidOperationException.
            ThemeManager.ChangeAccent(Application.Current, ((AccentColorMenuData)((ComboBox)sender).SelectedItem).Name);
        }

        // A row typed in as new gets the same combo choices as a loaded one
        private void JobGrid_InitializingNewItem(object sender, InitializingNewItemEventArgs e)
        {
            var job = (JobData)e.NewItem;
            job.Status1 = SampleData.StatusComboList;
            job.Rating1 = SampleData.RatingsComboList;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Commits a row still being edited, so values typed into its last cell reach its
            // JobData before the loop reads it.
            jobGrid.CommitEdit(DataGridEditingUnit.Row, true);
            try
            {
                foreach (JobData job in jobs)
                {
                    // Load rebuilds every url with new Uri, so only an absolute one may be stored
                    if (job.SourceUri == null || !job.SourceUri.IsAbsoluteUri)
                    {
                        MessageBox.Show("\"" + job.JobTitle + "\" is not saved: its URL must be a full address.");
                    }
                    else if (job.LocalId == null)
                    {
                        JobData.Save(job, DatabaseFile);
                    }
                    else
                    {
                        // Update reads Status and Rating, the star count
                        job.Status = job.Status1Value;
                        // The stored rating is the position of the chosen value in
                        // RatingsComboList. A value that is not in the list gives IndexOf -1,
                        // which Math.Max turns into 0.
                        job.Rating = Math.Max(0, SampleData.RatingsComboList.IndexOf(job.Rating1Value)).ToString();
                        JobData.Update(job, DatabaseFile);
                    }
                }
                // The reload gives newly saved rows their LocalId, so a second Save updates them
                // instead of inserting them again. If a row throws, the rows before it are already
                // written and the reload is skipped.
                LoadJobs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (JobData job in jobs.Where(j => j.IsSelected))
                {
                    // Marked rows are no longer returned by Load, so the reload that follows drops
                    // them from the grid.
                    JobData.MarkAsDeleted(job);
                }
                LoadJobs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
