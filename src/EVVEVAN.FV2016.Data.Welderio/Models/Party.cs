/*
 * Holds one party row as read by the party queries; every property is a plain wrapper over its
 * private field.
 */
namespace EVVEVAN.FV2016.Data.Welderio.Models
{
    public class Party
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        
        private string letter;

        public string Letter
        {
            get { return letter; }
            set { letter = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// A plain int, so it reads 0 when no value is mapped in.
        /// </summary>
        private int partyLeaderId;

        public int PartyLeaderId
        {
            get { return partyLeaderId; }
            set { partyLeaderId = value; }
        }

        private int partySizeOrder;

        public int PartySizeOrder
        {
            get { return partySizeOrder; }
            set { partySizeOrder = value; }
        }
    }
}
