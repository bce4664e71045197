-- Schema of the FV2016 candidate test: the tables and the stored procedures that WelderioRepository calls.
CREATE TABLE FV2016_Questions (
    Id INT NOT NULL PRIMARY KEY,
    Title NVARCHAR(200),
    Text NVARCHAR(2000),
    Info NVARCHAR(2000),
    [For] NVARCHAR(2000),
    Against NVARCHAR(2000)
)
GO
CREATE TABLE FV2016_Parties (
    Id INT NOT NULL PRIMARY KEY,
    Letter NVARCHAR(2),
    Name NVARCHAR(100),
    PartyLeaderId INT,
    PartySizeOrder INT
)
GO
CREATE TABLE FV2016_Candidates (
    Id INT NOT NULL PRIMARY KEY,
    IsActive BIT NOT NULL,
    FirstName NVARCHAR(100),
    LastName NVARCHAR(100),
    ImageFileName NVARCHAR(200),
    PartyListPriority INT,
    IsRerun BIT,
    IsPartyLeader BIT,
    PartyId INT,
    ConstituencyId INT,
    AnswerString NVARCHAR(100),
    Amtskreds INT,
    Spidskandidat INT,
    LastModified DATETIME,
    Address NVARCHAR(200),
    Phone NVARCHAR(50),
    Email NVARCHAR(200),
    Occupation NVARCHAR(200),
    MaritalStatus NVARCHAR(100),
    Education NVARCHAR(1000),
    Birthdate DATETIME,
    Gender NVARCHAR(20),
    Hobbies NVARCHAR(1000),
    Cv NVARCHAR(4000),
    JobDescription NVARCHAR(1000),
    FirstIssueTitle NVARCHAR(200),
    FirstIssue NVARCHAR(2000),
    SecondIssueTitle NVARCHAR(200),
    SecondIssue NVARCHAR(2000),
    ThirdIssueTitle NVARCHAR(200),
    ThirdIssue NVARCHAR(2000),
    Url NVARCHAR(300),
    Video NVARCHAR(300),
    Blog NVARCHAR(300),
    Facebook NVARCHAR(300),
    Twitter NVARCHAR(300),
    Instagram NVARCHAR(300),
    UrlKey NVARCHAR(200),
    Points INT,
    Hits INT,
    DateAdded DATETIME,
    DateModified DATETIME
)
GO
CREATE TABLE FV2016_Answers (
    ID INT NOT NULL PRIMARY KEY,
    QuestionID INT,
    CandidateID INT,
    AnswerIndex INT,
    Text NVARCHAR(2000),
    Importance INT
)
GO
CREATE PROCEDURE FV2016_Questions_Get_15_questions AS
SELECT Id, Title, Text, Info, [For], Against FROM FV2016_Questions ORDER BY Id
GO
CREATE PROCEDURE FV2016_Answers_GetbyCandidateId_15_answers @candidateId INT AS
SELECT ID, QuestionID, CandidateID, AnswerIndex, Text, Importance FROM FV2016_Answers
WHERE CandidateID = @candidateId ORDER BY QuestionID
GO
CREATE PROCEDURE FV2016_Candidates_GetAllActives_15_answers AS
SELECT Id, FirstName, LastName, ImageFileName, PartyListPriority, IsRerun, IsPartyLeader, PartyId, ConstituencyId,
    AnswerString, Amtskreds, Spidskandidat, LastModified
FROM FV2016_Candidates WHERE IsActive = 1 ORDER BY Id
GO
CREATE PROCEDURE FV2016_Candidates_GetAllActivesIndependants AS
SELECT Id, FirstName, LastName, ImageFileName, PartyListPriority, IsRerun, IsPartyLeader, PartyId, ConstituencyId,
    AnswerString, Amtskreds, Spidskandidat, LastModified
FROM FV2016_Candidates WHERE IsActive = 1 AND PartyId IS NULL ORDER BY Id
GO
CREATE PROCEDURE FV2016_GetCandidateById_15_answers @id INT AS
SELECT * FROM FV2016_Candidates WHERE Id = @id
GO
CREATE PROCEDURE FV2016_GetParties AS
SELECT Id, Letter, Name, PartyLeaderId, PartySizeOrder FROM FV2016_Parties ORDER BY PartySizeOrder
GO
CREATE PROCEDURE FV2016_GetPartyById @id INT AS
SELECT Id, Letter, Name, PartyLeaderId, PartySizeOrder FROM FV2016_Parties WHERE Id = @id
GO
