/*
 * Downloads a file over HTTP as a byte array, sending the current session cookies and a device
 * identifier, and returns null when the status is not OK or when any step throws.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders.Face.Base;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.ContentProviders.Base
{
    public class TerrabyteContentProvider : BaseContentProvider, ITerrabyteContentProvider
    {
        public async Task<byte[]> GetFileByLink(string url, bool addBaseUrl)
        {
            WebResponse response;
            HttpWebRequest request;

            try
            {
                // When addBaseUrl is set, the base URL loses its trailing slash before the
                // unescaped path is appended, so a base ending in "/" plus "%2Fdocs%2Fa" yields
                // the base followed by "/docs/a" with a single slash.
                request = (HttpWebRequest)WebRequest.Create(addBaseUrl ? RequestUrls.BaseGuUrl.TrimEnd('/') + Uri.UnescapeDataString(url) : Uri.UnescapeDataString(url));
                request.Method = "GET";
                request.CookieContainer = new CookieContainer();
                // All three cookies are scoped to the base URL, so the container attaches them
                // only when the request URL matches that domain and path.
                request.CookieContainer.Add(new Uri(RequestUrls.BaseGuUrl), new Cookie("sp_session", Session.Instance.SessionId));
                request.CookieContainer.Add(new Uri(RequestUrls.BaseGuUrl), new Cookie("JSESSIONID", Session.Instance.JSessionId));
                request.CookieContainer.Add(new Uri(RequestUrls.BaseGuUrl), new Cookie("usi", Mvx.Resolve<IDeviceService>().AdvertisingId));

                response = await request.GetResponseAsync();

                var httpResponse = (HttpWebResponse) response;

                byte[] body = null;

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    // The body is copied on a separate task in 16 KB chunks into a memory stream,
                    // and body stays null for any status other than OK.
                    await Task.Factory.StartNew(() =>
                    {
                        using (var stream = httpResponse.GetResponseStream())
                        {
                            var buffer = new byte[16 * 1024];

                            using (var ms = new System.IO.MemoryStream())
                            {
                                int read;

                                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    ms.Write(buffer, 0, read);
                                }
                                body = ms.ToArray();
                            }
                        }
                    });
                }

                return body;
            }
            catch
            {
                return null;
            }
        }
    }
}
