using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Search
{
    /// <summary>
    /// A page of search results with the snippets shown above them. Next is the offset of the next
    /// page.
    /// </summary>
    public class DetailedSearchResult : BaseResponse
    {
        [JsonProperty("kmdata")]
        public Kmdata Kmdata { get; set; }

        [JsonProperty("next")]
        public int Next { get; set; }

        [JsonProperty("snippetPassport")]
        public SnippetPassport SnippetPassport { get; set; }

        [JsonProperty("snippetInformation")]
        public InformationSnippet SnippetInformation { get; set; }

        [JsonProperty("snippetDepartment")]
        public DepartmentSnippet SnippetDepartment { get; set; }

        [JsonProperty("snippetSituation")]
        public SituationSnippet SnippetSituation { get; set; }
    }

    public class Kmdata
    {
        [JsonProperty("epgu")]
        public KmdataEpgu Epgu { get; set; }

        [JsonProperty("correct")]
        public KmdataCorrect Correct { get; set; }
    }

    public class KmdataCorrect
    {
        [JsonProperty("correction")]
        public string Correction { get; set; }
    }

    public class KmdataEpgu
    {
        [JsonProperty("kms")]
        public Kms Kms { get; set; }
    }

    public class Kms
    {
        [JsonProperty("rs")]
        public List<ResultGroup> Rs { get; set; }
    }

    /// <summary>
    /// One group of results; From is the offset of its first result, as text.
    /// </summary>
    public class ResultGroup
    {
        [JsonProperty("from")]
        public string From { get; set; }

        [JsonProperty("rs")]
        public List<Result> Rs { get; set; }
    }

    public class Result
    {
        [JsonProperty("gid")]
        public string Gid { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("navigationStr")]
        public string NavigationStr { get; set; }

        [JsonProperty("titleSpan")]
        public string TitleSpan { get; set; }

        [JsonProperty("snippet")]
        public string Snippet { get; set; }

        [JsonProperty("fwa")]
        public List<Fwa> Fwa { get; set; }
    }

    public class Fwa
    {
        [JsonProperty("epguType")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public EpguType EpguType { get; set; }
    }

    public class SnippetPassport
    {
        [JsonProperty("epguId")]
        public string EpguId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("icons")]
        public List<SnippetIcon> Icons { get; set; }
    }

    public class SnippetIcon
    {
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("iconType")]
        public string IconType { get; set; }
    }

    public class InformationSnippet
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
    }

    public class DepartmentSnippet
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
    }

    public class SituationSnippet
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
