/*
 * Holds the fixed option lists that the UI combos and JobData.Load share. Seed fills every list
 * and must run before Load, which copies the StatusComboList and RatingsComboList references into
 * each loaded row.
 */
using MetroDesign.Controls;
using MetroDesign.WindowsControls;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace WpfApplication.Models
{
    public static class SampleData
    {
        //job listing choices
        public static List<string> JobComboList { get; set; }
        public static List<JobData> SampleList { get; set; }

        public static List<string> ComboList { get; set; }

        public static List<string> StatusComboList { get; set; }

        public static List<string> RatingsComboList { get; set; }

        public static List<string> PostedComboList { get; set; }
        
        public static void Seed()
        {
            // Seed assigns new lists instead of clearing the old ones, so calling it again yields
            // new instances while rows from an earlier Load keep the old lists.
            JobComboList = new List<string>()
            {
                "", "Full-time", "Part-time", "Telecommute", "Temporary", "Contract", "Internship", "Seasonal", "Volunteer"
            };

            ComboList = new List<string>()
            {
                "Exact location", "Within 5 miles", "Within 10 miles", "Within 15 miles", "Within 25 miles", "Within 50 miles", "Within 100 miles"
            };
            
            //combobox of status
            StatusComboList = new List<string>()
            {
                "", "Follow-up", "Applied", "Declined", "In Review", "Job Closed"
            };
            
            // Each entry's position matches the digit that Save stores and Load reads back: index
            // 3, "«««", is stored as 3. The empty first entry has no digit and passes through
            // unchanged.
            RatingsComboList = new List<string>()
            {
                "", "«", "««", "«««", "««««", "«««««"
            };
            PostedComboList = new List<string>()
            {
                "Since last visit", "Last 24 hours", "Last 7 days", "Last 14 days", "Last 30 days", "Anytime"
            };

            SampleList = new List<JobData>()
            {

            };
        }


    } //End class
}
