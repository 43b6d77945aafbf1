/*
 * Stores job listings in a SQLite file and turns its rows into JobData objects for the UI.
 * InitDatabase creates the tables. Save inserts a row, Update rewrites one by id, Delete removes
 * one, MarkAsDeleted hides one, and Load reads every row not marked deleted. Each static method
 * opens its own connection, runs one command and closes it, so no connection is shared between
 * calls. Ratings are stored as the digits 1 to 5 and held in memory as runs of "«" marks, and Save
 * and Load convert between the two. Load takes its combo option lists from SampleData, so
 * SampleData.Seed must run first.
 */
using MetroDesign.WindowsControls;
using System;
using System.Collections.Generic;
using System.Linq;
using MetroDesign.Controls;
using System.Windows.Documents;
using System.Windows;
using System.Collections.ObjectModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Microsoft.Win32;
using System.Data.SQLite;

namespace WpfApplication.Models
{
    public class JobData
    {
        public int Id { get; set; }
        /// <summary>
        /// Load sets this to the raw id value from the reader, and Update and MarkAsDeleted use it
        /// as the row key.
        /// </summary>
        public object LocalId { get; set; }
        public bool IsSelected { get; set; }
        public string Posted { get; set; }
        public string JobTitle { get; set; }
        public string Company { get; set; }
        public string Location { get; set; }
        public string Source { get; set; }
        public Uri SourceUri { get; set; }

        public List<string> StatusComboList { get; set; }

        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// These are the options for the status combo. Load gives every row the same
        /// SampleData.StatusComboList instance.
        /// </summary>
        public List<string> Status1 { get; set; }

        //combobox of rating
        public string Rating { get; set; }

        /// <summary>
        /// These are the rating combo options, also shared from SampleData.RatingsComboList.
        /// </summary>
        public List<string> Rating1 { get; set; }

        public bool isRead { get; set; }

        public string Deleted { get; set; }

        /// <summary>
        /// Holds the selected status text. Save writes it to the status column and Load fills it
        /// from that column.
        /// </summary>
        public string Status1Value { get; set; }

        /// <summary>
        /// Holds the selected rating as a mark string such as "««". Save overwrites it in place
        /// with the matching digit.
        /// </summary>
        public string Rating1Value { get; set; }

        /// <summary>
        /// Drops and recreates both tables, so any rows already in them are lost. Because id is
        /// declared INTEGER PRIMARY KEY, SQLite assigns it when an insert leaves it out, which is
        /// how rows added by Save get their ids.
        /// </summary>
        public static void InitDatabase(string fileName)
        {
            string query = "DROP TABLE IF EXISTS \"email_settings\";" +
                "CREATE TABLE \"email_settings\" (\"smtp_server\" text,\"port\" text,\"login\" text,\"password\" text,\"from_name\" text,\"from_email\" text);";
            query += "DROP TABLE IF EXISTS \"job_listing\";" +
                "CREATE TABLE \"job_listing\" (\"id\" integer,\"job_title\" text,\"company\" text,\"location\" text,\"source\" text,\"city\" text,\"state\" text,\"zip\" text,\"posted\" text,\"url\" text,\"status\" text,\"rating\" integer,\"read\" integer,\"deleted\" integer,PRIMARY KEY(\"id\"));";
            var conn = new SQLiteConnection("Data Source=" + fileName + ";Version=3;");
            conn.Open();

            SQLiteCommand command = new SQLiteCommand(query, conn);

            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                command.Dispose();
                conn.Close();
            }
        }

        /// <summary>
        /// Inserts a new row and returns "true". Any SQLite error is rethrown as a plain Exception
        /// that carries only the message. The id column is left out so SQLite assigns it. The
        /// deleted column stays NULL, and Load still treats that as visible.
        /// </summary>
        public static string Save(JobData data, string fileName)
        {
            var conn = new SQLiteConnection("Data Source=" + fileName + ";Version=3;");
            conn.Open();
            string query = "INSERT INTO job_listing (job_title, company, location, source, url, city, state, zip, posted, read, status, rating) VALUES (@job_title,@company,@location,@source,@url,@city,@state,@zip,@posted,@read,@status,@rating);";
            SQLiteCommand command = new SQLiteCommand(query, conn);

            // Converts the mark string to its digit before binding; for example "«««" becomes "3".
            // Values outside the five cases, such as the empty first option, are bound unchanged.
            // Because the property itself is overwritten, the caller's object holds the digit
            // afterwards.
            switch (data.Rating1Value)
            {
                case "«":
                    data.Rating1Value = "1";
                    break;
                case "««":
                    data.Rating1Value = "2";
                    break;
                case "«««":
                    data.Rating1Value = "3";
                    break;
                case "««««":
                    data.Rating1Value = "4";
                    break;
                case "«««««":
                    data.Rating1Value = "5";
                    break;
            }
            command.Parameters.AddWithValue("@job_title", data.JobTitle);
            command.Parameters.AddWithValue("@company", data.Company);
            command.Parameters.AddWithValue("@location", data.Location);
            command.Parameters.AddWithValue("@source", data.Source);
            command.Parameters.AddWithValue("@url", data.SourceUri);
            command.Parameters.AddWithValue("@city", data.City);
            command.Parameters.AddWithValue("@state", data.State);
            command.Parameters.AddWithValue("@zip", data.Zip);
            command.Parameters.AddWithValue("@posted", data.Posted);
            command.Parameters.AddWithValue("@read", data.isRead);
            // Save reads the Status1Value and Rating1Value pair here, while Update binds Status
            // and Rating instead.
            command.Parameters.AddWithValue("@status", data.Status1Value);
            command.Parameters.AddWithValue("@rating", data.Rating1Value);
            
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                command.Dispose();
                conn.Close();
            }
            return "true";
        }

        /// <summary>
        /// Rewrites every listed column of the row whose id equals LocalId and returns "true".
        /// Unlike Save, it binds Status and Rating and does no mark-to-digit conversion, so the
        /// rating is stored exactly as given. Errors are rethrown as a plain Exception that carries
        /// only the message.
        /// </summary>
        public static string Update(JobData data, string fileName)
        {
            var conn = new SQLiteConnection("Data Source="+ fileName + ";Version=3;");
            conn.Open();
            string query = "UPDATE job_listing SET job_title=:job_title, company=:company, location=:location, source=:source, url=:url, city=:city, state=:state, zip=:zip, posted=:posted, read=:read, status=:status, rating=:rating WHERE id=:id";
            SQLiteCommand command = new SQLiteCommand(query,conn);
            command.Parameters.AddWithValue("job_title", data.JobTitle);
            command.Parameters.AddWithValue("company", data.Company);
            command.Parameters.AddWithValue("location", data.Location);
            command.Parameters.AddWithValue("source", data.Source);
            command.Parameters.AddWithValue("url", data.SourceUri);
            command.Parameters.AddWithValue("city", data.City);
            command.Parameters.AddWithValue("state", data.State);
            command.Parameters.AddWithValue("zip", data.Zip);
            command.Parameters.AddWithValue("posted", data.Posted);
            command.Parameters.AddWithValue("read", data.isRead);
            command.Parameters.AddWithValue("status", data.Status);
            command.Parameters.AddWithValue("rating", data.Rating);
            command.Parameters.AddWithValue("id", data.LocalId);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                command.Dispose();
                conn.Close();
            }
            return "true";
        }

        /// <summary>
        /// Removes the row from the table outright. It opens database.sqlite in the working
        /// directory rather than taking a file name, and it binds the id as a string.
        /// </summary>
        public static string Delete(string id)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=database.sqlite;Version=3;");
            conn.Open();

            string query = "DELETE FROM job_listing WHERE id=:id";
            SQLiteCommand command = new SQLiteCommand(query, conn);
            command.Parameters.AddWithValue("id", id);
            
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                command.Dispose();
                conn.Close();
            }

            return "true";

        }

        /// <summary>
        /// Sets deleted to 1 so that Load skips the row while the row stays in the table. Like
        /// Delete, it always opens database.sqlite.
        /// </summary>
        public static string MarkAsDeleted(JobData data)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=database.sqlite;Version=3;");
            conn.Open();

            string query = "UPDATE job_listing SET deleted=1 WHERE id=:id";
            SQLiteCommand command = new SQLiteCommand(query, conn);
            command.Parameters.AddWithValue("id", data.LocalId);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                command.Dispose();
                conn.Close();
            }

            return "true";
        }

        public static ObservableCollection<JobData> Load(string fileName)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + fileName + ";Version=3;");
            conn.Open();
            System.Console.WriteLine(fileName);
            // IS NOT 1 also keeps rows whose deleted column is NULL, which covers every row
            // written by Save and never marked.
            string query = "SELECT * FROM job_listing WHERE deleted IS NOT 1";
            SQLiteCommand command = new SQLiteCommand(query, conn);
            SQLiteDataReader reader = command.ExecuteReader();

            ObservableCollection<JobData> newList = new ObservableCollection<JobData>();

            while (reader.Read())
            {
                string rating = reader["rating"].ToString();
                bool read;
                // Only the text "0" counts as unread. A 1, or a NULL column (which converts to an
                // empty string), gives true.
                if(reader["read"].ToString() == "0")
                {
                    read = false;
                }
                else
                {
                    read = true;
                }
                // Reverses Save's mapping, so for example 4 becomes "««««". Any other value,
                // including an empty rating, is kept as its text.
                switch (rating)
                {
                    case "1":
                        rating = "«";
                        break;
                    case "2":
                        rating = "««";
                        break;
                    case "3":
                        rating = "«««";
                        break;
                    case "4":
                        rating = "««««";
                        break;
                    case "5":
                        rating = "«««««";
                        break;
                }
                // Each row gets the shared option lists from SampleData, which are null if Seed
                // has not run. new Uri throws for an empty or relative url, and that stops the
                // whole load.
                newList.Add(new JobData()
                {
                    JobTitle = reader["job_title"].ToString(),
                    Company = reader["company"].ToString(),
                    Location = reader["location"].ToString(),
                    Source = reader["source"].ToString(),
                    SourceUri = new Uri(reader["url"].ToString()),
                    City = reader["city"].ToString(),
                    State = reader["state"].ToString(),
                    Zip = reader["zip"].ToString(),
                    Posted = reader["posted"].ToString(),
                    Status1 = SampleData.StatusComboList,
                    Status1Value = reader["status"].ToString(),
                    Rating1 = SampleData.RatingsComboList,
                    Rating1Value = rating,
                    isRead = read,
                    LocalId = reader["id"],
                });
            }
            reader.Close();
            command.Dispose();
            conn.Close();
            return newList;
        }
    } //End class

    //job listing choices
    public class ComboData
    {
        public string JobTitle { get; set; }
    }
}
