/*
 * Maps a quiz read from JSON. QuizResponse holds the target, department and passport the quiz
 * belongs to and a list of blocks; each block holds questions, and each question holds answers.
 * QaItem is a separate flat record that pairs a question id with an answer id and optional free
 * text. Most string fields use NullValueHandling.Ignore, so a JSON null leaves them unset and a
 * null property is left out on write.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Quiz
{
    public class QuizResponse
    {
        [JsonProperty("errorDetails", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorDetails { get; set; }

        [JsonProperty("targetId" ,NullValueHandling = NullValueHandling.Ignore)]
        public string TargetId { get; set; }
        [JsonProperty("targetTitle", NullValueHandling = NullValueHandling.Ignore)]
        public string TargetTitle { get; set; }
        [JsonProperty("deptId", NullValueHandling = NullValueHandling.Ignore)]
        public string DepatmentId { get; set; }
        /// <summary>
        /// The property is not nullable, so with Ignore a JSON null is skipped and the date stays
        /// at DateTime.MinValue; a value is always written.
        /// </summary>
        [JsonProperty("requestDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime RequestDate { get; set; }
        [JsonProperty("epguPassportCode", NullValueHandling = NullValueHandling.Ignore)]
        public string EpguPassportCode { get; set; }
        [JsonProperty("epguTargetCode", NullValueHandling = NullValueHandling.Ignore)]
        public string EpguTargetCode { get; set; }
        [JsonProperty("deptTitle", NullValueHandling = NullValueHandling.Ignore)]
        public string DepartmentTitle { get; set; }
        [JsonProperty("passportId", NullValueHandling = NullValueHandling.Ignore)]
        public string PassportId { get; set; }
        [JsonProperty("passportTitle", NullValueHandling = NullValueHandling.Ignore)]
        public string PassportTitle { get; set; }
        [JsonProperty("quizCode", NullValueHandling = NullValueHandling.Ignore)]
        public string QuizCode { get; set; }
        /// <summary>
        /// Blocks has no null handling, so an unset list is written as null.
        /// </summary>
        [JsonProperty("blocks")]
        public List<Block> Blocks { get; set; }

    }

    /// <summary>
    /// A group of questions. The "switcher" and "switcherBlock" flags feed IsSwitcher and
    /// IsSwitchedOn, and the switcher on/off block lists arrive as single strings that this class
    /// does not parse.
    /// </summary>
    public class Block
    {
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("switcherOffBlocks", NullValueHandling = NullValueHandling.Ignore)]
        public string SwitcherOffBlocks { get; set; }
        [JsonProperty("switcherOnBlocks", NullValueHandling = NullValueHandling.Ignore)]
        public string SwitcherOnBlocks { get; set; }
        [JsonProperty("orderNumber")]
        public long OrderNumber { get; set; }
        /// <summary>
        /// The key "switcherBlock" feeds IsSwitchedOn, not IsSwitcher.
        /// </summary>
        [JsonProperty("switcherBlock")]
        public bool IsSwitchedOn { get; set; }
        [JsonProperty("switcher")]
        public bool IsSwitcher { get; set; }
        /// <summary>
        /// isRequired reads the same "required" key as Question.Required does.
        /// </summary>
        [JsonProperty("required")]
        public bool isRequired { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        [JsonProperty("extId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExtId { get; set; }
        [JsonProperty("questions")]
        public List<Question> Questions { get; set; }
    }

    /// <summary>
    /// One quiz question, linked back to its block and its quiz by id, with its answer options
    /// under "answers".
    /// </summary>
    public class Question
    {
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("blockId")]
        public long BlockId { get; set; }
        [JsonProperty("quizId")]
        public long QuizId { get; set; }
        [JsonProperty("counting")]
        public bool Counting { get; set; }
        [JsonProperty("required")]
        public bool Required { get; set; }
        [JsonProperty("questionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string QuestionCode { get; set; }
        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        [JsonProperty("switcherQuestionEnable", NullValueHandling = NullValueHandling.Ignore)]
        public string SwitcherQuestionEnable { get; set; }
        [JsonProperty("answers")]
        public List<Answer> Answers { get; set; }
    }

    /// <summary>
    /// One answer option with its order, a min and a max value, and the "otherAnswer" flag read
    /// into IsOtherAnswer; all ids are longs.
    /// </summary>
    public class Answer
    {
        [JsonProperty("questionId")]
        public long QuestionId { get; set; }
        [JsonProperty("orderNumber")]
        public long OrderNumber { get; set; }
        [JsonProperty("min")]
        public long Min { get; set; }
        [JsonProperty("max")]
        public long Max { get; set; }
        [JsonProperty("otherAnswer")]
        public bool IsOtherAnswer { get; set; }
        [JsonProperty("quizId")]
        public long QuizId { get; set; }
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        [JsonProperty("quizGroupId")]
        public long QuizGroupId { get; set; }
    }

    /// <summary>
    /// Pairs a question id with an answer id as strings, unlike the long ids above; Answer is left
    /// out of the output when it is null.
    /// </summary>
    public class QaItem
    {
        [JsonProperty("questionId")]
        public string QuestionId { get; set; }
        [JsonProperty("answerId")]
        public string AnswerId { get; set; }
        [JsonProperty("answer", NullValueHandling=NullValueHandling.Ignore)]
        public string Answer { get; set; }
    }

}
