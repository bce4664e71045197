/*
 * Carries the candidate data returned by the candidate list queries. Each value is a private field
 * behind a get/set property with no checks, so whatever the query maps in is stored as is.
 * Candidate extends this class with the full profile.
 */
using System;

namespace EVVEVAN.FV2016.Data.Welderio.Models
{
    public class BasicCandidate
    {
        private int id;
        private string firstName;
        private string lastName;
        private string imageFileName;
        /// <summary>
        /// Candidate declares its own PartyListPriority backed by its own field, which hides this
        /// one: a value set through a Candidate reference is not seen through a BasicCandidate
        /// reference, and the other way round.
        /// </summary>
        private int partyListPriority;
        private bool isRerun;
        private bool isPartyLeader;
        private int partyId;        
        private int constituencyId;
        private string answerString;
        /// <summary>
        /// Nullable, so a missing value stays null instead of turning into 0.
        /// </summary>
        private int? amtskreds;
        private int spidskandidat;
        /// <summary>
        /// If no column fills this value, it stays DateTime.MinValue.
        /// </summary>
        private DateTime lastModified;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        public string ImageFileName
        {
            get { return imageFileName; }
            set { imageFileName = value; }
        }
        public int PartyListPriority
        {
            get { return partyListPriority; }
            set { partyListPriority = value; }
        }
        public bool IsRerun
        {
            get { return isRerun; }
            set { isRerun = value; }
        }
        public bool IsPartyLeader
        {
            get { return isPartyLeader; }
            set { isPartyLeader = value; }
        }
        public int PartyId
        {
            get { return partyId; }
            set { partyId = value; }
        }
        public int ConstituencyId
        {
            get { return constituencyId; }
            set { constituencyId = value; }
        }
        public string AnswerString
        {
            get { return answerString; }
            set { answerString = value; }
        }
        public int? Amtskreds
        {
            get { return amtskreds; }
            set { amtskreds = value; }
        }

        public int Spidskandidat
        {
            get { return spidskandidat; }
            set { spidskandidat = value; }
        }

        public DateTime LastModified
        {
            get { return lastModified; }

            set { lastModified = value; }
        }
    }
}
