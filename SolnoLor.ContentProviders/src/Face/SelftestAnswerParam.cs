/*
 * JSON payload holding a long identifier and a list of ReqQuestion items, serialised under the
 * keys reqInListId and questionList.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.KNO;
using System.Collections.Generic;

namespace SolnoLor.ContentProviders.Face
{
    public class SelftestAnswerParam
    {
        [JsonProperty("reqInListId")]
        public long ReqInListId { get; set; }

        [JsonProperty("questionList")]
        public List<ReqQuestion> QuestionList { get; set; }
    }
}
