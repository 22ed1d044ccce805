/*
 * Builds a multipart/form-data body in memory and posts it synchronously with HttpWebRequest.
 * MultipartFormDataPost picks a random boundary and has GetMultipartFormData encode each parameter
 * as a part between boundary lines. It then writes the bytes and returns the response.
 * FileParameter values become file parts with a filename and content type; any other value is sent
 * as its interpolated text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace FormUploadTool
{
    /// <summary>
    /// multipart/form-data 表单上传（阿里云 OSS 直传）
    /// </summary>
    public static class FormUpload
    {
        public class FileParameter
        {
            public byte[] File;
            public string FileName;
            public string ContentType;

            public FileParameter(byte[] file, string fileName, string contentType)
            {
                File = file;
                FileName = fileName;
                ContentType = contentType;
            }
        }

        /// <summary>
        /// 同步发送表单；出错的回复（4xx/5xx）同样作为 HttpWebResponse 返回
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string postUrl, string userAgent, Dictionary<string, object> postParameters)
        {
            // Guid format "N" gives 32 hex digits without hyphens, which makes a collision with
            // payload content unlikely.
            string boundary = "----------" + Guid.NewGuid().ToString("N");
            byte[] body = GetMultipartFormData(postParameters, boundary);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrl);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UserAgent = userAgent;
            // ContentLength must equal the bytes written, so the whole body is built before the
            // request stream opens.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // Error statuses throw WebException. Returning its response lets callers read the
            // status code and body without catching, but failures that carry no response still
            // throw.
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                return (HttpWebResponse)e.Response;
            }
        }

        private static byte[] GetMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            MemoryStream stream = new MemoryStream();
            foreach (KeyValuePair<string, object> param in postParameters)
            {
                string head = "--" + boundary + "\r\n";
                FileParameter file = param.Value as FileParameter;
                if (file != null)
                {
                    head += $"Content-Disposition: form-data; name=\"{param.Key}\"; filename=\"{file.FileName}\"\r\nContent-Type: {file.ContentType}\r\n\r\n";
                    Write(stream, head);
                    // File bytes go in as they are, and the CRLF after them separates them from
                    // the next boundary line.
                    stream.Write(file.File, 0, file.File.Length);
                    Write(stream, "\r\n");
                }
                else
                {
                    Write(stream, head + $"Content-Disposition: form-data; name=\"{param.Key}\"\r\n\r\n{param.Value}\r\n");
                }
            }
            // The final boundary carries two trailing hyphens, which mark the end of all parts.
            Write(stream, "--" + boundary + "--\r\n");
            return stream.ToArray();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
