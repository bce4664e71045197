/*
 * Implements the repository by calling SQL Server stored procedures through Dapper. Each procedure
 * name is the configured election name followed by a fixed suffix, so one class serves any
 * election whose procedures follow that naming. Every method opens a fresh connection through the
 * base class, runs one query, and disposes the connection when its using block ends.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVVEVAN.FV2016.Data.Welderio.Models;
using Dapper;


namespace EVVEVAN.FV2016.Data.Welderio
{

    public class WelderioRepository : DapperBaseRepository, IWelderioRepository
    {
        /// <summary>
        /// Prepended with no separator to every procedure name; for an election name X, GetParties
        /// calls X_GetParties.
        /// </summary>
        private readonly string _electionName;

        public WelderioRepository(string connectionString, string electionName) : base(connectionString)
        {
            _electionName = electionName;
        }

        public IEnumerable<Question> GetQuestions()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                // With buffered: true, Dapper reads all rows into memory before returning, and
                // ToList copies them, so the result stays usable after the using block closes the
                // connection.
                return conn.Query<Question>(sql: _electionName + "_Questions_Get_15_questions",
                    param: null, transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public IEnumerable<Answer> GetAnswers(int candidateId)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                // Dapper passes the anonymous object's candidateId property as the procedure
                // parameter of the same name.
                return conn.Query<Answer>(sql: _electionName + "_Answers_GetbyCandidateId_15_answers", 
                    param: new {candidateId = candidateId },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public IEnumerable<BasicCandidate> GetCandidates()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                return conn.Query<BasicCandidate>(sql: _electionName + "_Candidates_GetAllActives_15_answers",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public IEnumerable<BasicCandidate> GetIndependentCandidates()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                return conn.Query<BasicCandidate>(sql: _electionName + "_Candidates_GetAllActivesIndependants",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public Candidate GetCandidateById(int id)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                // FirstOrDefault returns null when the procedure yields no row and ignores any
                // rows after the first.
                return conn.Query<Candidate>(sql: _electionName + "_GetCandidateById_15_answers",
                    param: new { id = id },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).FirstOrDefault();
            }
        }

        public IEnumerable<Party> GetParties()
        {
            using (IDbConnection conn = base.GetConnection())
            {
                // With buffered: true, Dapper has already loaded every row into a list, so this
                // result stays readable after disposal even without ToList.
                return conn.Query<Party>(sql: _electionName + "_GetParties",
                    param: null,
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure);
            }
        }

        public Party GetPartyById(int id)
        {
            using (IDbConnection conn = base.GetConnection())
            {
                // Returns null when no party matches the id.
                return conn.Query<Party>(sql: _electionName + "_GetPartyById",
                    param: new { id = id },
                    transaction: null, buffered: true, commandTimeout: null, commandType: CommandType.StoredProcedure).FirstOrDefault();
            }
        }
    }
}
