using System;
using SolnoLor.Entities.Base;

namespace SolnoLor.ContentProviders.Face
{
    /// <summary>
    /// A provider's answer: its state and, on success, its content; Bind runs the next step only
    /// after a success.
    /// </summary>
    public class ContentResult<T>
    {
        public ContentState State { get; set; }

        public T Content { get; set; }

        public ContentResult<TNext> Bind<TNext>(Func<T, ContentResult<TNext>> next)
        {
            return State.IsSuccess ? next(Content) : new ContentResult<TNext> { State = State };
        }
    }

    public class ContentState
    {
        public bool IsSuccess { get; set; }

        public ContentResult<T> FromSuccessGeneric<T>(T content)
        {
            return new ContentResult<T> { State = this, Content = IsSuccess ? content : default(T) };
        }

        public static ContentState Of(BaseServiceResponse response)
        {
            return new ContentState { IsSuccess = response != null && !response.HasError };
        }
    }
}
