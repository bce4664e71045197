/*
 * Extends the basic candidate with the full profile returned by the single-candidate lookup:
 * contact details, personal background, three issue title/text pairs, web and social links,
 * counters and timestamps. Each member is a private field behind an unchecked get/set property.
 * Dapper fills properties whose names match result columns, so renaming a property stops that
 * column from being mapped.
 */
using System;

namespace EVVEVAN.FV2016.Data.Welderio.Models
{
    public class Candidate : BasicCandidate
    {
        private int partyListPriority;
        private string address;
        private string phone;
        private string email;
        private string occupation;
        private string maritalStatus;
        private string education;
        /// <summary>
        /// DateTime is a value type, so a birthdate with no matching column stays DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime birthdate;
        private string gender;
        private string hobbies;
        private string cv;
        private string jobDescription;
        /// <summary>
        /// The three issues are separate title/text pairs instead of a collection, so each needs
        /// its own result column to be filled.
        /// </summary>
        private string firstIssueTitle;
        private string firstIssue;
        private string secondIssueTitle;
        private string secondIssue;
        private string thirdIssueTitle;
        private string thirdIssue;
        private string url;
        private string video;
        private string blog;
        private string facebook;
        private string twitter;
        private string instagram;
        private string urlKey;
        /// <summary>
        /// Plain ints, so both read 0 unless the query supplies them.
        /// </summary>
        private int points;
        private int hits;
        /// <summary>
        /// These are separate from the inherited LastModified, and each is filled only from a
        /// column with its own name.
        /// </summary>
        private DateTime dateAdded;
        private DateTime dateModified;

        /// <summary>
        /// Hides the inherited PartyListPriority: the two properties keep independent values, and
        /// which one is read depends on the static type of the reference.
        /// </summary>
        public int PartyListPriority
        {
            get { return partyListPriority; }
            set { partyListPriority = value; }
        }
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string Occupation
        {
            get { return occupation; }
            set { occupation = value; }
        }
        public string MaritalStatus
        {
            get { return maritalStatus; }
            set { maritalStatus = value; }
        }
        public string Education
        {
            get { return education; }
            set { education = value; }
        }
        public DateTime Birthdate
        {
            get { return birthdate; }
            set { birthdate = value; }
        }
        public string Gender
        {
            get { return gender; }
            set { gender = value; }
        }
        public string Hobbies
        {
            get { return hobbies; }
            set { hobbies = value; }
        }
        public string Cv
        {
            get { return cv; }
            set { cv = value; }
        }
        public string JobDescription
        {
            get { return jobDescription; }
            set { jobDescription = value; }
        }
        public string FirstIssueTitle
        {
            get { return firstIssueTitle; }
            set { firstIssueTitle = value; }
        }
        public string FirstIssue
        {
            get { return firstIssue; }
            set { firstIssue = value; }
        }
        public string SecondIssueTitle
        {
            get { return secondIssueTitle; }
            set { secondIssueTitle = value; }
        }
        public string SecondIssue
        {
            get { return secondIssue; }
            set { secondIssue = value; }
        }
        public string ThirdIssueTitle
        {
            get { return thirdIssueTitle; }
            set { thirdIssueTitle = value; }
        }
        public string ThirdIssue
        {
            get { return thirdIssue; }
            set { thirdIssue = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public string Video
        {
            get { return video; }
            set { video = value; }
        }
        public string Blog
        {
            get { return blog; }
            set { blog = value; }
        }
        public string Facebook
        {
            get { return facebook; }
            set { facebook = value; }
        }
        public string Twitter
        {
            get { return twitter; }
            set { twitter = value; }
        }
        public string Instagram
        {
            get { return instagram; }
            set { instagram = value; }
        }
        public string UrlKey
        {
            get { return urlKey; }
            set { urlKey = value; }
        }
        public int Points
        {
            get { return points; }
            set { points = value; }
        }
        public int Hits
        {
            get { return hits; }
            set { hits = value; }
        }
        public DateTime DateAdded
        {
            get { return dateAdded; }
            set { dateAdded = value; }
        }
        public DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }
    }
}
