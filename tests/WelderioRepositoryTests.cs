using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EVVEVAN.FV2016.Data.Welderio;
using SqlServerStandIn;
using Xunit;

namespace Welderio.Tests
{
    // Starts the SQL Server stand-in with the shipped schema and these rows, once for all the tests.
    public class StandInFixture : IDisposable
    {
        /// <summary>
        /// Question 2 is inserted before question 1, so the Id order checked below does not come
        /// from insertion order. Candidate 3 is inactive and has no party, and answer 3 belongs to
        /// candidate 2. These rows are what the filtering tests must leave out.
        /// </summary>
        private const string Rows = @"
INSERT INTO FV2016_Questions (Id, Title, Text, [For], Against) VALUES (2, 'Klima', 'CO2-neutral i 2040', 'Grøn vækst', 'Dyrt');
INSERT INTO FV2016_Questions (Id, Title, Text) VALUES (1, 'Skat', 'Topskatten skal afskaffes');
INSERT INTO FV2016_Parties (Id, Letter, Name, PartyLeaderId, PartySizeOrder) VALUES (1, 'A', 'Socialdemokratiet', 1, 2);
INSERT INTO FV2016_Parties (Id, Letter, Name, PartyLeaderId, PartySizeOrder) VALUES (2, 'V', 'Venstre', 3, 1);
INSERT INTO FV2016_Candidates (Id, IsActive, FirstName, PartyId, IsPartyLeader, Occupation, Birthdate, LastModified)
    VALUES (1, 1, 'Mette', 1, 1, 'Politiker', '1977-11-19', '2016-05-01 12:30:00');
INSERT INTO FV2016_Candidates (Id, IsActive, FirstName, PartyId, Amtskreds) VALUES (2, 1, 'Lars', NULL, 3);
INSERT INTO FV2016_Candidates (Id, IsActive, FirstName, PartyId) VALUES (3, 0, 'Inaktiv', NULL);
INSERT INTO FV2016_Answers (ID, QuestionID, CandidateID, AnswerIndex, Text, Importance) VALUES (1, 2, 1, 4, 'Enig', 2);
INSERT INTO FV2016_Answers (ID, QuestionID, CandidateID, AnswerIndex, Importance) VALUES (2, 1, 1, 1, 3);
INSERT INTO FV2016_Answers (ID, QuestionID, CandidateID, AnswerIndex, Importance) VALUES (3, 1, 2, 5, 1);";

        /// <summary>
        /// Port 0 lets the operating system pick a free port, which Server.Port then reports. The
        /// schema script is passed before Rows so that the tables exist before the inserts run.
        /// FV2016.sql must sit in the test output directory.
        /// </summary>
        public SqlServer Server { get; } = new SqlServer(0, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "FV2016.sql")), Rows);

        public WelderioRepository Repository(string electionName)
        {
            return new WelderioRepository("Server=127.0.0.1," + Server.Port + ";User ID=sa;Password=any", electionName);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class WelderioRepositoryTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture _fixture;
        private readonly WelderioRepository _repository;

        public WelderioRepositoryTests(StandInFixture fixture)
        {
            _fixture = fixture;
            _repository = fixture.Repository("FV2016");
        }

        [Fact]
        public void GetQuestions_ReturnsEveryQuestionInIdOrder()
        {
            var questions = _repository.GetQuestions().ToList();
            // Sorted by Id, questions[1] is question 2, the only row given For and Against values.
            Assert.Equal(new[] { 1, 2 }, questions.Select(q => q.Id));
            Assert.Equal("Grøn vækst", questions[1].For);
            Assert.Equal("Dyrt", questions[1].Against);
        }

        [Fact]
        public void GetAnswers_ReturnsOnlyThatCandidatesAnswersInQuestionOrder()
        {
            var answers = _repository.GetAnswers(1).ToList();
            // Candidate 1 answered question 2 first and question 1 second, so answers[1] is the
            // answer to question 2. Answer 3, which belongs to candidate 2, must not appear.
            Assert.Equal(new[] { 1, 2 }, answers.Select(a => a.QuestionID));
            Assert.All(answers, a => Assert.Equal(1, a.CandidateID));
            Assert.Equal(4, answers[1].AnswerIndex);
            Assert.Equal(2, answers[1].Importance);
            Assert.Equal("Enig", answers[1].Text);
        }

        [Fact]
        public void GetCandidates_ListsOnlyActiveCandidates()
        {
            // Candidate 3 is left out because its IsActive is 0.
            Assert.Equal(new[] { 1, 2 }, _repository.GetCandidates().Select(c => c.Id));
        }

        [Fact]
        public void GetIndependentCandidates_ListsActiveCandidatesWithoutParty()
        {
            // Candidate 1 is excluded for having party 1 and candidate 3 for being inactive, which
            // leaves only candidate 2.
            Assert.Equal(new[] { 2 }, _repository.GetIndependentCandidates().Select(c => c.Id));
        }

        [Fact]
        public void GetCandidateById_ReturnsTheWholeCandidate()
        {
            // Candidate 1's row sets no IsRerun or Amtskreds, and that is what the false and null
            // checks below rely on. Candidate 2 supplies the non-null Amtskreds of 3.
            var candidate = _repository.GetCandidateById(1);
            Assert.Equal("Mette", candidate.FirstName);
            Assert.Equal(1, candidate.PartyId);
            Assert.True(candidate.IsPartyLeader);
            Assert.False(candidate.IsRerun);
            Assert.Equal("Politiker", candidate.Occupation);
            Assert.Equal(new DateTime(1977, 11, 19), candidate.Birthdate);
            Assert.Equal(new DateTime(2016, 5, 1, 12, 30, 0), candidate.LastModified);
            Assert.Null(candidate.Amtskreds);
            Assert.Equal(3, _repository.GetCandidateById(2).Amtskreds);
        }

        [Fact]
        public void GetParties_ReturnsEveryPartyInSizeOrder()
        {
            // Venstre has PartySizeOrder 1 and Socialdemokratiet 2, so V comes first even though
            // its Id is 2.
            Assert.Equal(new[] { "V", "A" }, _repository.GetParties().Select(p => p.Letter));
        }

        [Fact]
        public void GetPartyById_ReturnsThatParty()
        {
            var party = _repository.GetPartyById(2);
            Assert.Equal("Venstre", party.Name);
            Assert.Equal(3, party.PartyLeaderId);
            Assert.Equal(1, party.PartySizeOrder);
        }

        [Fact]
        public void UnknownIds_GiveNull()
        {
            Assert.Null(_repository.GetCandidateById(99));
            Assert.Null(_repository.GetPartyById(99));
        }

        [Fact]
        public void WrongElectionName_ThrowsSqlException()
        {
            var error = Assert.Throws<SqlException>(() => _fixture.Repository("FV2015").GetQuestions());
            Assert.Equal(2812, error.Number);
            Assert.Equal(2, _repository.GetQuestions().Count());
        }
    }
}
