/*
 * Prints one election's data to the console through the repository interface, built from the
 * connection string and election name given on the command line. It lists all questions, parties,
 * candidates and independent candidates in turn, then looks up one candidate, that candidate's
 * answers and one party by the ids given as arguments. Each section makes its own repository call,
 * and the two Describe overloads keep party and candidate lines in the same format in every list.
 * A lookup that returns null prints "not found" instead of details.
 */
using System;
using EVVEVAN.FV2016.Data.Welderio;
using EVVEVAN.FV2016.Data.Welderio.Models;

namespace Example
{
    // Usage: Example <connection string> <election name> <candidate id> <party id>
    public class Program
    {
        public static void Main(string[] args)
        {
            // With fewer than four arguments, indexing args throws IndexOutOfRangeException before
            // any query runs.
            IWelderioRepository repository = new WelderioRepository(args[0], args[1]);
            // int.Parse throws FormatException when an id argument is not an integer, so a bad id
            // stops the program before anything is printed.
            int candidateId = int.Parse(args[2]);
            int partyId = int.Parse(args[3]);

            Console.WriteLine("Questions:");
            foreach (Question question in repository.GetQuestions())
            {
                Console.WriteLine("  " + question.Id + ". " + question.Title + ": " + question.Text);
            }
            Console.WriteLine("Parties:");
            foreach (Party party in repository.GetParties())
            {
                Console.WriteLine("  " + Describe(party));
            }
            Console.WriteLine("Active candidates:");
            foreach (BasicCandidate candidate in repository.GetCandidates())
            {
                Console.WriteLine("  " + Describe(candidate));
            }
            Console.WriteLine("Independent candidates:");
            foreach (BasicCandidate candidate in repository.GetIndependentCandidates())
            {
                Console.WriteLine("  " + Describe(candidate));
            }
            Candidate found = repository.GetCandidateById(candidateId);
            // The Candidate is passed to the BasicCandidate overload of Describe; the birthdate
            // prints as yyyy-MM-dd, so 19 November 1977 shows as 1977-11-19.
            Console.WriteLine("Candidate " + candidateId + ": " + (found == null ? "not found" : Describe(found) + ", born " + found.Birthdate.ToString("yyyy-MM-dd")));
            Console.WriteLine("Answers of candidate " + candidateId + ":");
            // The answers are fetched even when the lookup above returned null, so an unknown id
            // still prints this header with whatever list comes back.
            foreach (Answer answer in repository.GetAnswers(candidateId))
            {
                Console.WriteLine("  question " + answer.QuestionID + ": answer " + answer.AnswerIndex + ", importance " + answer.Importance + " " + answer.Text);
            }
            Party foundParty = repository.GetPartyById(partyId);
            Console.WriteLine("Party " + partyId + ": " + (foundParty == null ? "not found" : Describe(foundParty)));
        }

        private static string Describe(Party party)
        {
            return party.Id + " " + party.Letter + " " + party.Name;
        }

        private static string Describe(BasicCandidate candidate)
        {
            return candidate.Id + " " + candidate.FirstName + " " + candidate.LastName + " (party " + candidate.PartyId + ")";
        }
    }
}
