/*
 * Declares read-only lookups for questions, one candidate's answers, candidates, independent
 * candidates and parties, each returning a collection or a single item found by id.
 */
using System.Collections.Generic;
using EVVEVAN.FV2016.Data.Welderio.Models;

namespace EVVEVAN.FV2016.Data.Welderio
{
    public interface IWelderioRepository
    {
        IEnumerable<Question> GetQuestions();
        IEnumerable<Answer> GetAnswers(int candidateId);
        IEnumerable<BasicCandidate> GetCandidates();
        IEnumerable<BasicCandidate> GetIndependentCandidates();
        Candidate GetCandidateById(int id);
        IEnumerable<Party> GetParties();
        Party GetPartyById(int id);
    }
}
