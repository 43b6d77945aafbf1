using MetroDesign;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WpfApplication.Models;
namespace WpfApplication.ViewModels
{
    public class JobPortalViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        // String For Status slected for save the selected value in Variable
        private string _selectedStatus = "";
        // string For Status slected for get the values of selected combobox items Status
        public string Status1
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                // Only a real change stores the value and raises PropertyChanged, so a binding
                // writing back the same status causes no extra notification.
                if (_selectedStatus != value)
                {
                    _selectedStatus = value;
                    RaisePropertyChanged("Status1");
                }
            }
        }

        // List for JobDatas
        public List<JobData> JobDatas { get; set; }
        // List for All Status value in comboboxs
        public List<string> ComboList { get; set; }
        // List for All jobs value in comboboxs
        public List<string> JobComboList { get; set; }
        // List for All Status value in second comboboxs
        public List<string> StatusComboList { get; set; }
        // List for All Status value in Third comboboxs
        public List<string> PostedComboList { get; set; }
        // List for Diffrent Brash in combobox for Theming type selection
        public List<AccentColorMenuData> AccentColors { get; set; }

        /// <summary>
        /// An accent whose "AccentColorBrush" resource is not a Brush gets a null ColorBrush rather
        /// than an exception.
        /// </summary>
        public JobPortalViewModel()
        {
            //  SampleData.Seed() for all comobox sources
            SampleData.Seed();
            // get Brush item sources for combobox from ThemeManager
            AccentColors = ThemeManager.Accents.Select(a => new AccentColorMenuData { Name = a.Name, ColorBrush = a.Resources["AccentColorBrush"] as Brush }).ToList();
            // get list of combobox items in sample data class
            JobComboList = SampleData.JobComboList;
            // get list of combobox items in sample data class
            ComboList = SampleData.ComboList;
            // get list of combobox items in sample data class
            StatusComboList = SampleData.StatusComboList;
            // get list of jobDatas items in sample data class
            JobDatas = SampleData.SampleList;
            // get list of combobox items in sample data class
            PostedComboList = SampleData.PostedComboList;
        }

        // It is for INotifyChange
        #region INotify implementations ......
        private PropertyChangedEventHandler propertyChanged;
        
        /// <summary>
        /// Handlers are kept in a private field so RaisePropertyChanged can invoke them directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }
        // It is for INotfyChangedMethod
        private void RaisePropertyChanged(string prop)
        {
            // With no subscribers the field is null, and invoking it would throw
            // NullReferenceException.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion
        
        public string Error
        {
            // Returning null reports no object-level error.
            get { return null; }
        }

        public string this[string columnName]
        {
            // Every column validates as error-free, so bound controls never show a validation
            // error.
            get { return null; }
        }
    }
}
