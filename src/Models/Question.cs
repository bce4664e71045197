/*
 * Holds one question as returned by the question query: its title, text, extra info and the
 * arguments for and against.
 */
namespace EVVEVAN.FV2016.Data.Welderio.Models
{
    public class Question
    {
        private int id;
        private string title;
        private string text;
        private string info;
        /// <summary>
        /// The field is named forText because for is a C# keyword; the public property is named
        /// For, and result columns map to that property name.
        /// </summary>
        private string forText;
        private string against;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        public string For
        {
            get { return forText; }
            set { forText = value; }
        }
        public string Against
        {
            get { return against; }
            set { against = value; }
        }

    }
}
