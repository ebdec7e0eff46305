// Stand-in for Mono.Android (plain host stand-in): Android.Print and Android.Print.Pdf (print adapters and documents keep their settings; nothing is printed).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Print
{
    public enum PrintContentType
    {
        Unknown = -1,
        Document = 0,
        Photo = 1,
    }

    /// <summary>
    /// No attributes are held here (no media size, resolution or margins), unlike Android's
    /// PrintAttributes.
    /// </summary>
    public sealed class PrintAttributes : Java.Lang.Object
    {
        PrintAttributes()
        {
        }
    }

    public sealed class PageRange : Java.Lang.Object
    {
        public PageRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; private set; }
        public int End { get; private set; }
    }

    public sealed class PrintDocumentInfo : Java.Lang.Object
    {
        PrintDocumentInfo(string name, PrintContentType contentType, int pageCount)
        {
            Name = name;
            ContentType = contentType;
            PageCount = pageCount;
        }

        public string Name { get; private set; }
        public PrintContentType ContentType { get; private set; }
        public int PageCount { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly string name;
            PrintContentType contentType = PrintContentType.Unknown;
            int pageCount = -1;

            public Builder(string name)
            {
                this.name = name;
            }

            public Builder SetContentType(PrintContentType type)
            {
                contentType = type;
                return this;
            }

            public Builder SetPageCount(int pageCount)
            {
                this.pageCount = pageCount;
                return this;
            }

            public PrintDocumentInfo Build()
            {
                return new PrintDocumentInfo(name, contentType, pageCount);
            }
        }
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        protected PrintDocumentAdapter()
        {
        }

        protected PrintDocumentAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);

        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);

        public abstract class LayoutResultCallback : Java.Lang.Object
        {
            public virtual void OnLayoutCancelled() { }
            public virtual void OnLayoutFailed(Java.Lang.ICharSequence error) { }
            public void OnLayoutFailed(string error) { OnLayoutFailed(error == null ? null : new Java.Lang.String(error)); }
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) { }
        }

        public abstract class WriteResultCallback : Java.Lang.Object
        {
            public virtual void OnWriteCancelled() { }
            public virtual void OnWriteFailed(Java.Lang.ICharSequence error) { }
            public virtual void OnWriteFinished(PageRange[] pages) { }
        }
    }
}

namespace Android.Print.Pdf
{
    public class PrintedPdfDocument : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored; the document keeps only the attributes and produces no PDF.
        /// </summary>
        public PrintedPdfDocument(Context context, Android.Print.PrintAttributes attributes)
        {
            Attributes = attributes;
        }

        public Android.Print.PrintAttributes Attributes { get; private set; }
    }
}
