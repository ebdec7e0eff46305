/*
 * Wraps the support service's calls: downloading files, creating messages and comments with
 * optional attachments, rating, reading comments, and loading FAQ and feedback-disclaimer content.
 * Each method builds one request, fills it with query, form, header or JSON parameters, and
 * returns the executed response. Message and comment creation first upload every attachment
 * through UploadAttachment and put the upload results into the JSON body. Attachments are
 * therefore stored before the record that refers to them is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Support;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.Entities.Support;
using File = SolnoLor.Entities.Support.File;
using System.Net.Http.Headers;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.ContentProviders.Services
{
	public class SupportContentProvider : ISupportContentProvider
    {
	    public async Task<BaseServiceResponse<byte[]>> GetFile(string urlEnding)
	    {
	        var fromIndex = urlEnding.Split(new[] {"portal.example"}, StringSplitOptions.RemoveEmptyEntries);
	        if (fromIndex.Length > 1)
	        {
	            urlEnding = fromIndex[1];
	        }

	        var parts = urlEnding.Split(new[] {"?"}, StringSplitOptions.RemoveEmptyEntries);
	        // The path before "?" is unescaped and appended to the base URL, whose trailing slash
	        // is trimmed first. This way "/files/get" joins without a double slash.
	        GetFileRequest request = new GetFileRequest(Utilities.RequestUrls.BaseGuUrl.TrimEnd('/') + Uri.UnescapeDataString(parts[0]));

	        List<Parameter> billetArgs = new List<Parameter>();
	        if (parts.Count() > 1)
	        {
	            // A query pair becomes a parameter only when it splits into exactly two non-empty
	            // pieces. "id=5" is kept, while "flag=" (one piece once empty entries are dropped)
	            // and "a=b=c" (three pieces) are skipped silently.
	            var strings = parts[1].Split(new[] {"&"}, StringSplitOptions.RemoveEmptyEntries);
	            foreach (var arg in strings)
	            {
	                var words = arg.Split(new[] {"="}, StringSplitOptions.RemoveEmptyEntries);
	                if (words.Length == 2)
	                {
	                    Parameter argument = new Parameter
	                    {
	                        Name = words[0],
	                        Value = words[1]
	                    };
	                    billetArgs.Add(argument);
	                }
	            }
	        }

	        return await request.Execute(billetArgs.ToArray());
	    }

	    //Обращение
	    public async Task<BaseServiceResponse<BaseResponse>> CreateMessage(string subjectId, string text, string phone,
	        string email, IEnumerable<File> attachments)
	    {
	        CreateMessageRequest request = new CreateMessageRequest();

	        JsonParameter json = new JsonParameter();
            json.AddEntry(ParameterNames.Support.SupportNewSubject, subjectId);
            json.AddEntry(ParameterNames.Support.SupportNewText, text);

	        // Attachments upload concurrently. The collection must be non-null because Any is
	        // called on it directly.
	        if (attachments.Any())
	        {
	            var result = await Task.WhenAll(attachments.Select(x => this.UploadAttachment(x)).ToList());

	            // If any upload fails, the message is not sent and null is returned instead of a
	            // response. Callers must therefore check for null as well as for errors.
	            if (result.Any(x => x.HasError))
	            {
	                return null;
	            }

                // Only each upload result's Data goes into the body, in the same order as the
                // attachments.
                json.AddEntry(ParameterNames.Support.SupportAttachments, result.Select(x=>x.Data));
	        }

	        return await request.Execute(json);
        }

        public async Task<BaseServiceResponse<BaseResponse>> CreateMessageUnauthorized(string subjectId, string text, string phone,
               string email, string fio)
        {
            CreateMessageRequest request = new CreateMessageRequest();

            JsonParameter json = new JsonParameter();
            json.AddEntry(ParameterNames.Support.SupportNewSubject, subjectId);
            json.AddEntry(ParameterNames.Support.SupportNewText, text);
            // Blank or whitespace-only phone, email and name values are left out of the JSON body
            // entirely rather than sent empty.
            if (!string.IsNullOrWhiteSpace(phone))
            {
                json.AddEntry(ParameterNames.Support.SupportNewPhone, phone);
            }

            if (!string.IsNullOrWhiteSpace(email))
            {
                json.AddEntry(ParameterNames.Support.SupportNewEmail, email);
            }
            if (!string.IsNullOrWhiteSpace(fio))
            {
                json.AddEntry(ParameterNames.Support.SupportNewName, fio);
            }

            return await request.Execute(json);
        }

        //Вложение
        public async Task<BaseServiceResponse<AttachmentUploadResponse>> UploadAttachment(File attachment)
        {
            UploadAttachmentRequest request = new UploadAttachmentRequest();
            
            // Two parameters are sent: a text field holding the file name, whose name keeps the
            // literal quote characters, and the file body itself under "file".
            var parametrs = new List<Parameter>
            {
                new Parameter()
                {
                    Name = "\"name\"",
                    Value = attachment.Name,
                },
                FileParameter.Create("file", attachment.Body, attachment.Name)
            };

            return await request.Execute(parametrs.ToArray());
        }

	    //Комментарий
	    public async Task<BaseServiceResponse<BaseResponse>> CreateCommentary(string text, long messageId, IEnumerable<File> attachments)
	    {
            CreateCommentaryRequest request = new CreateCommentaryRequest();

            JsonParameter json = new JsonParameter();
            json.AddEntry(ParameterNames.Support.SupportNewCommentMsdId, messageId);
            json.AddEntry(ParameterNames.Support.SupportNewText, text);

	        // This follows the same upload-then-attach flow as CreateMessage: a failed upload
	        // returns null and no comment is created.
	        if (attachments.Any())
	        {
	            var result = await Task.WhenAll(attachments.Select(x => this.UploadAttachment(x)).ToList());

	            if (result.Any(x => x.HasError))
	            {
	                return null;
	            }

	            json.AddEntry(ParameterNames.Support.SupportAttachments, result.Select(x => x.Data));
            }

            return await request.Execute(json);
        }

	    //Комментарии
	    public async Task<BaseServiceResponse<GetMessageCommentsResponse>> GetMessageComments(Int64 msgId, String eventType,
	        Int32? pageSize, Int32? pageNumber,
            DateTime? startDate,
            DateTime? endDate,
            Boolean isFromCache = false,
        bool forceUpdate = false)
        {
            GetMessageCommentsRequest request = new GetMessageCommentsRequest();
            // forceUpdate sets ForceCacheUpdate, so a cached comment list can be bypassed. The
            // message id travels as a GET-or-POST parameter.
            request.ForceCacheUpdate = forceUpdate;

            Parameter phone = new Parameter()
            {
                Type = ParameterType.GetOrPost,
                Name = "msgId",
                Value = msgId
            };

            return await request.Execute(phone);
        }

	    //Оценка
	    public async Task<BaseServiceResponse> RateMessage(string text, int rating, string skufId)
	    {
	        RateMessageRequest request = new RateMessageRequest();

	        JsonParameter json = new JsonParameter();
	        // The text is optional and is omitted when null. The rating is sent as a string, so 5
	        // becomes "5", next to the id.
	        if (text != null)
	        {
	            json.AddEntry("text", text);
	        }

	        json.AddEntry("evaluation", rating.ToString());

	        json.AddEntry("id", skufId);

	        return await request.Execute(json);
        }

	    public async Task<BaseServiceResponse<List<FaqChild>>> GetFaqs()
	    {
	        GetFaqsRequest request = new GetFaqsRequest();

	        return await request.Execute();
	    }

	    public async Task<BaseServiceResponse<FaqCategoryResponse>> GetFaqCategory(string category,
	        bool forceReset = false)
	    {
	        GetFaqsCategoryRequest request = new GetFaqsCategoryRequest();
	        // forceReset maps to ForceCacheUpdate, as it does in GetFaqMain.
	        request.ForceCacheUpdate = forceReset;

	        Parameter categoryParameter = new Parameter()
	        {
	            Type  = ParameterType.GetOrPost,
	            Name  = "category",
	            Value = category,
	        };

	        return await request.Execute(categoryParameter);
	    }

        public async Task<BaseServiceResponse<FaqChildsResponse>> GetFaqMain(bool forceReset = false)
        {
            GetFaqsMainRequest request = new GetFaqsMainRequest();
            request.ForceCacheUpdate = forceReset;

            return await request.Execute();
        }

	    public async Task<BaseServiceResponse<DisclamerFosMobileResponse>> GetDisclamerFos()
	    {
	        DisclamerFosRequest request = new DisclamerFosRequest();

	        // The header parameter carries the array of three feedback setting keys to fetch and
	        // has no name set.
	        Parameter names = new Parameter()
	        {
	            Type  = ParameterType.HttpHeader,
	            Value = new string[] {"feedback.disabled", "feedback.disabled.mobile.text", "feedback.disabled.mobile.title"},
            };

	        // This second parameter carries only a JSON content type.
	        Parameter headerParameter = new Parameter()
	        {
	            ContentType = MediaTypeHeaderValue.Parse("application/json")
            };

	        return await request.Execute(names, headerParameter);
	    }
	}
}
