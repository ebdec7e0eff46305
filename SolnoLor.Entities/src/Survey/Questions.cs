/*
 * Data shapes for submitting survey answers, nested as SurveyAnswers, then QuestionnaireInfo, then
 * Questions, then a list of Question, each with its Answers. The constructors create the chain
 * down to an empty question list, so a new SurveyAnswers can be filled without null checks.
 * Question.Answers is not created and stays null until it is assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Survey
{
    /// <summary>
    /// Wraps the question list in its own object, so the JSON has "questions": {"question": [...]}.
    /// </summary>
    public class Questions
    {
        public Questions()
        {
            Question = new List<Question>();
        }

        /// <summary>
        /// Starts as an empty list, but a JSON null or a direct assignment can still make it null.
        /// </summary>
        [JsonProperty("question")]
        public List<Question> Question { get; set; }

    }

    public class QuestionnaireInfo
    {
        public QuestionnaireInfo()
        {
            this.Questions = new Questions();
        }

        [JsonProperty("questionnaireCode")]
        public string QuestionnaireCode { get; set; }

        [JsonProperty("questions")]
        public Questions Questions { get; set; }

    }

    public class SurveyAnswers
    {
        public SurveyAnswers()
        {
            this.QuestionnaireInfo = new QuestionnaireInfo();
        }

        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("extId")]
        public string ExtId { get; set; }

        [JsonProperty("extType")]
        public string ExtType { get; set; }

        [JsonProperty("questionnaireInfo")]
        public QuestionnaireInfo QuestionnaireInfo { get; set; }

    }

    /// <summary>
    /// One answered question of a survey.
    /// </summary>
    public class Question
    {
        [JsonProperty("questionCode")]
        public string QuestionCode { get; set; }

        [JsonProperty("answers")]
        public List<Answer> Answers { get; set; }
    }

    public class Answer
    {
        [JsonProperty("answerId")]
        public int AnswerId { get; set; }

        [JsonProperty("answerCode")]
        public int AnswerCode { get; set; }

        [JsonProperty("answerText")]
        public string AnswerText { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value is accepted here, and in AnswerComment, AnswerMin and
        /// AnswerMax, without conversion.
        /// </summary>
        [JsonProperty("answerAltText")]
        public object AnswerAltText { get; set; }

        [JsonProperty("answerType")]
        public string AnswerType { get; set; }

        [JsonProperty("answerComment")]
        public object AnswerComment { get; set; }

        [JsonProperty("answerMin")]
        public object AnswerMin { get; set; }

        [JsonProperty("answerMax")]
        public object AnswerMax { get; set; }
    }
}
