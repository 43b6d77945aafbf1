/*
 * xUnit tests that run JobData against new SQLite files in the temp folder. Each test saves
 * postings, loads them back and checks their fields, including the conversion between a star
 * string and a stored count. LeftOpen wraps the calls under test and asserts that no connection or
 * command is left undisposed, even when a call throws. xUnit builds a new instance for each test,
 * so the constructor seeds the shared combo lists before every test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using WpfApplication.Models;
using Xunit;

namespace WpfApplication.Tests
{
    public class JobDataTests
    {
        public JobDataTests()
        {
            // JobData.Load hands the shared combo lists to each row.
            SampleData.Seed();
        }

        private static string NewDatabase()
        {
            // A GUID name gives every test its own file, so rows from one test never appear in
            // another.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");
            JobData.InitDatabase(file);
            return file;
        }

        /// <summary>
        /// Runs one call and returns the connections and commands it left open, each of which
        /// keeps the database file open.
        /// </summary>
        private static List<object> LeftOpen(Action call)
        {
            var open = new List<object>();
            // Opened pairs with Closed and NewCommand pairs with DisposedCommand. Whatever is
            // still in the list after the call was opened and never closed or disposed.
            SQLiteConnectionEventHandler track = (sender, e) =>
            {
                if (e.EventType == SQLiteConnectionEventType.Opened) open.Add(sender);
                if (e.EventType == SQLiteConnectionEventType.Closed) open.Remove(sender);
                if (e.EventType == SQLiteConnectionEventType.NewCommand) open.Add(e.Command);
                if (e.EventType == SQLiteConnectionEventType.DisposedCommand) open.Remove(e.Command);
            };
            SQLiteConnection.Changed += track;
            try
            {
                call();
            }
            finally
            {
                // Unsubscribing in finally keeps a throwing call, as in the missing-table test,
                // from leaving the handler on the static event.
                SQLiteConnection.Changed -= track;
            }
            return open;
        }

        private static JobData Posting(string title, string stars, bool read)
        {
            return new JobData
            {
                JobTitle = title,
                Company = "Acme",
                SourceUri = new Uri("https://jobs.example.com/" + title),
                Status1Value = "Applied",
                Rating1Value = stars,
                isRead = read,
            };
        }

        [Fact]
        public void SavedPostingsLoadBackWithTheirStars()
        {
            string file = NewDatabase();
            Assert.Empty(LeftOpen(() => JobData.Save(Posting("Tester", "«««", true), file)));
            JobData.Save(Posting("Writer", "", false), file);

            var jobs = JobData.Load(file);
            Assert.Empty(LeftOpen(() => JobData.Load(file)));

            Assert.Equal(2, jobs.Count);
            var rated = jobs.Single(j => j.JobTitle == "Tester");
            Assert.Equal("Applied", rated.Status1Value);
            Assert.Equal(new Uri("https://jobs.example.com/Tester"), rated.SourceUri);
            Assert.True(rated.isRead);
            Assert.Equal("«««", rated.Rating1Value);
            var unrated = jobs.Single(j => j.JobTitle == "Writer");
            Assert.False(unrated.isRead);
            // A posting saved with no stars reads back as "0", not as the string it was saved
            // with.
            Assert.Equal("0", unrated.Rating1Value);
            // Assert.Same requires every row to hold the seeded list instance itself, not a copy.
            Assert.Same(SampleData.StatusComboList, unrated.Status1);
        }

        [Fact]
        public void UpdateChangesTheLoadedPosting()
        {
            string file = NewDatabase();
            JobData.Save(Posting("Tester", "«", true), file);
            var job = JobData.Load(file).Single();

            job.JobTitle = "Lead tester";
            job.Status = "In Review";
            // Update takes the rating as a star count: "4" loads back as four stars.
            job.Rating = "4";
            Assert.Empty(LeftOpen(() => JobData.Update(job, file)));

            var updated = JobData.Load(file).Single();
            Assert.Equal("Lead tester", updated.JobTitle);
            Assert.Equal("In Review", updated.Status1Value);
            Assert.Equal("««««", updated.Rating1Value);
        }

        [Fact]
        public void MarkAsDeletedHidesAndDeleteRemoves()
        {
            // Both work on database.sqlite in the working directory.
            string before = Environment.CurrentDirectory;
            // A fresh temporary directory starts without any database.sqlite, so the test never
            // touches one in the real working directory. The finally block restores the old
            // directory.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                JobData.InitDatabase("database.sqlite");
                JobData.Save(Posting("Tester", "", true), "database.sqlite");
                JobData.Save(Posting("Writer", "", true), "database.sqlite");
                var jobs = JobData.Load("database.sqlite");

                Assert.Empty(LeftOpen(() => JobData.MarkAsDeleted(jobs.Single(j => j.JobTitle == "Tester"))));
                Assert.Equal("Writer", JobData.Load("database.sqlite").Single().JobTitle);

                // Delete takes the id as a string. The rows loaded before the mark still carry
                // Writer's LocalId.
                Assert.Empty(LeftOpen(() => JobData.Delete(jobs.Single(j => j.JobTitle == "Writer").LocalId.ToString())));
                Assert.Empty(JobData.Load("database.sqlite"));
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
        }

        [Fact]
        public void SaveWithoutTableThrowsSqliteMessage()
        {
            // InitDatabase is not called, so the file has no job_listing table.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");

            Exception ex = null;
            // Assert.Throws<Exception> only passes for exactly Exception, not for a subclass.
            // LeftOpen also checks that the failed Save closed its connection.
            Assert.Empty(LeftOpen(() => ex = Assert.Throws<Exception>(() => JobData.Save(Posting("Tester", "", true), file))));

            Assert.Contains("no such table: job_listing", ex.Message);
        }
    }
}
