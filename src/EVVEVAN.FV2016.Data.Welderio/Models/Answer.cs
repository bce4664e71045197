/*
 * Holds one candidate's answer to one question, linked through QuestionID and CandidateID, as
 * public fields plus a plain Importance property.
 */
namespace EVVEVAN.FV2016.Data.Welderio.Models
{
    public class Answer
    {
        public int ID;
        public int QuestionID;
        public int CandidateID;
        public int AnswerIndex;
        public string Text;
        
        private int importance;

        public int Importance
        {
            get { return importance; }
            set { this.importance = value; }
        }
        
    }
}
