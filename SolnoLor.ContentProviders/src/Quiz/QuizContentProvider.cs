/*
 * Loads, submits and checks quizzes without keeping state between calls. GetQuiz picks one of two
 * requests by a flag. SubmitQuiz sends the answers as JSON together with fixed service fields, and
 * CheckQuiz sends a single id in the URL path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Quiz;
using SolnoLor.SAL.Requests.Pushes;
using SolnoLor.SAL.Requests.Quiz;

namespace SolnoLor.ContentProviders.Quiz
{
	public class QuizContentProvider : BaseContentProvider, IQuizContentProvider
	{
		/// <summary>
		/// When isHardcode is false, id is sent as an order id to GetQuizOfflineRequest. When it is
		/// true, the same id goes as a beta id to GetQuizOnlineRequest. For example, GetQuiz(false,
		/// "42") fills the OrderId segment with 42.
		/// </summary>
		public async Task<BaseServiceResponse<QuizResponse>> GetQuiz (bool isHardcode, string id)
		{
			if (!isHardcode)
			{
				var orderQuizRequest = new GetQuizOfflineRequest();

				var orderParameter = new Parameter
				{
					Name = ParameterNames.Quiz.OrderId,
					Value = id,
					Type = ParameterType.UrlSegment
				};

				return await orderQuizRequest.Execute(orderParameter);
			}

			var quizRequest = new GetQuizOnlineRequest();

			var parameter = new Parameter
			{
				Name = ParameterNames.Quiz.BetaId,
				Value = id,
				Type = ParameterType.UrlSegment
			};

			return await quizRequest.Execute(parameter);
		}

		public async Task<BaseServiceResponse> SubmitQuiz (string orderId, string quizCode, string serviceId,
			IList<QaItem> answers)
		{
			var request = new SubmitQuizRequest();

			var jsonParameter = new JsonParameter();

			// orderId is optional: when it fails HasValue, the orderId entry is left out entirely
			// instead of being sent empty.
			if (orderId.HasValue())
				jsonParameter.AddEntry("orderId", orderId);

			jsonParameter.AddEntry("quizCode", quizCode);
			jsonParameter.AddEntry("serviceId", serviceId);
			// serviceType and source are fixed values, sent with every submission whatever the
			// arguments are.
			jsonParameter.AddEntry("serviceType", "Service");
			jsonParameter.AddEntry("source", "EPGU_V3");

			// The whole answers list is added as one entry, qaItems.
			jsonParameter.AddEntry("qaItems", answers);

			return await request.Execute(jsonParameter);
		}

		public async Task<BaseServiceResponse> CheckQuiz(string betaId)
		{
			var request = new CheckQuizOnlineRequest();

			// Despite its variable name, this is a URL-segment parameter carrying betaId, not a
			// JSON body.
			var jsonParameter = new Parameter
			{
				Name = ParameterNames.Quiz.BetaId,
				Value = betaId,
				Type = ParameterType.UrlSegment
            };


			return await request.Execute(jsonParameter);

		}
	}
}
