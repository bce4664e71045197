using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVVEVAN.FV2016.Data.Welderio.Models;
using Dapper;


namespace EVVEVAN.FV2016.Data.Welderio
{

    public class WelderioRepository : DapperBaseRepository, IWelderioRepository
    {
        private readonly string _electionName;

        public WelderioRepository(string connectionString, string electionName) : base(connectionString)
        {
            _electionName = electionName;
        }

        public IEnumerable<Question> GetQuestions()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<Question>(sql: _electionName + "_Questions_Get_15_questions",
                    param: null, transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
                return result;
            }
        }

        public IEnumerable<Answer> GetAnswers(int candidateId)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<Answer>(sql: _electionName + "_Answers_GetbyCandidateId_15_answers", 
                    param: new {candidateId = candidateId },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure);
                return result.ToList();
            }
        }

        public IEnumerable<BasicCandidate> GetCandidates()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<BasicCandidate>(sql: _electionName + "_Candidates_GetAllActives_15_answers",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
                return result;
            }
        }

        public IEnumerable<BasicCandidate> GetIndependentCandidates()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<BasicCandidate>(sql: _electionName + "_Candidates_GetAllActivesIndependants",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
                return result;
            }
        }

        public Candidate GetCandidateById(int id)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<Candidate>(sql: _electionName + "_GetCandidateById_15_answers",
                    param: new { id = id },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).FirstOrDefault();
                return result;
            }
        }

        public IEnumerable<Party> GetParties()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<Party>(sql: _electionName + "_GetParties",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure);
                    return result;
            }
        }

        public Party GetPartyById(int id)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                var result = conn.Query<Party>(sql: _electionName + "_GetPartyById",
                    param: new { id = id },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).FirstOrDefault();
                    return result;
            }
        }
    }
}
