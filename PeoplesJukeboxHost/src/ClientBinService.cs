/*
 * Serves a file from the ClientBin folder under the program's base directory for a GET request,
 * sets the response's content type from the file's extension, and answers 404 with no body when
 * the file is absent.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PeoplesJukebox.Host
{
    /// <summary>
    /// Hands out the files of the ClientBin folder beside the program: the Silverlight client's .xap
    /// and its test page.
    /// </summary>
    [ServiceContract]
    public class ClientBinService
    {
        [OperationContract, WebGet(UriTemplate = "{fileName}")]
        public Stream GetFile(string fileName)
        {
            // The file name is the single path segment after the base address, so a request for
            // "TestPage.html" reads <base directory>\ClientBin\TestPage.html.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientBin", fileName);
            OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;

            if (!File.Exists(path))
            {
                response.SetStatusAsNotFound();
                return null;
            }

            // The extension is lower-cased first, so ".XAP" matches as well as ".xap".
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".xap":
                    response.ContentType = "application/x-silverlight-app";
                    break;
                case ".html":
                    response.ContentType = "text/html";
                    break;
                default:
                    // Any other extension is sent as plain bytes.
                    response.ContentType = "application/octet-stream";
                    break;
            }

            return File.OpenRead(path);
        }
    }
}
