/*
 * Wraps the station web service: it downloads stock locations and plasma batches waiting for
 * sorting, and uploads sort results. Every public method goes through Post, which sends one
 * synchronous HTTP request, unwraps the code/message/data envelope and reports failure through its
 * return value and message. Download then turns the data into a typed array. The nested classes
 * are serialized by Json.NET under their lowercase property names, so renaming a property changes
 * the JSON field names sent and read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace MidaRel
{
    /// <summary>
    /// 浆站接口服务：下载库房与待分拣血浆批次，上传分拣结果。
    /// Client of the plasma station's web service. Every call is an HTTP POST to
    /// {url}/{MethodName} with a "token" header and a JSON body (downloads send {}, uploads send
    /// the array). The answer is the envelope { "code": 0, "message": "...", "data": ... } where
    /// code 0 means success. No call throws: any failure returns null or false with the reason
    /// in message.
    /// </summary>
    public static class InterfaceService
    {
        /// <summary>
        /// The same 15000 ms (15 s) applies separately to getting the response and to each stream
        /// read or write.
        /// </summary>
        private const int TimeoutMilliseconds = 15000;

        /// <summary>库房信息。</summary>
        public class WaitStockInfo
        {
            public string stockId { get; set; }
            public string stockName { get; set; }
        }

        /// <summary>挑浆准备批次（含血浆批次与血浆明细）。</summary>
        public class PlasmaData
        {
            public string batchNo { get; set; }
            public string codePlasma { get; set; }
            public string selectType { get; set; }
            public int totalPlasma { get; set; }
            public int totalMeetPlasma { get; set; }
            public int totalUnMeetPlasma { get; set; }
            public string plasmaSelectReadyDate { get; set; }
            /// <summary>
            /// When the server omits this list, deserialization leaves it null rather than empty.
            /// </summary>
            public List<PlasmaBatch> plasmaBatchs { get; set; }
        }

        /// <summary>血浆批次。</summary>
        public class PlasmaBatch
        {
            public string plasmaBatchNo { get; set; }
            public string stationId { get; set; }
            public int plasmaCount { get; set; }
            public List<PlasmaItem> plasmas { get; set; }
        }

        /// <summary>一袋血浆。</summary>
        public class PlasmaItem
        {
            public string plasmaNo { get; set; }
            public string bloodId { get; set; }
            public string donorName { get; set; }
            public string boxNo { get; set; }
            public string codePlasma { get; set; }
            public string codeAntiBody { get; set; }
            public string inYear { get; set; }
            public string type { get; set; }
            public string quarantineMeetState { get; set; }
        }

        /// <summary>投产挑浆结果。</summary>
        public class ResultPlasmaData
        {
            public string batchNo { get; set; }
            public string plasmaBatchNo { get; set; }
            public int plasmaCount { get; set; }
            public string plasmaSelectStartDate { get; set; }
            public string plasmaSelectEndDate { get; set; }
            public List<ResultPlasmaDetails> plasmaNos { get; set; }
        }

        /// <summary>投产挑浆结果明细。</summary>
        public class ResultPlasmaDetails
        {
            public string batchNo { get; set; }
            public string boxNo { get; set; }
            public string plasmaBatchNo { get; set; }
            public string plasmaNo { get; set; }
            public string stockId { get; set; }
            public string plasmaSelectDate { get; set; }
            public string state { get; set; }
            public string plasmaSelectRealName { get; set; }
            public string palletNo { get; set; }
        }

        /// <summary>非生产挑浆结果。</summary>
        public class NonproductivePlasmaData
        {
            public string batchNo { get; set; }
            public string plasmaBatchNo { get; set; }
            public int plasmaCount { get; set; }
            public string selectDate { get; set; }
            public List<NonproductivePlasmaDetails> plasmaNos { get; set; }
        }

        /// <summary>非生产挑浆结果明细。</summary>
        public class NonproductivePlasmaDetails
        {
            public string boxNo { get; set; }
            public string plasmaNo { get; set; }
            public string stockId { get; set; }
            public string plasmaSelectDate { get; set; }
            public string state { get; set; }
            public string plasmaSelectRealName { get; set; }
            public string palletNo { get; set; }
        }

        /// <summary>下载库房列表。失败时返回 null，原因在 message。</summary>
        public static WaitStockInfo[] DownloadPlasmaWaitStockInfo(string url, string token, out string message)
        {
            // Returns an empty array, not null, when the call succeeds but data is missing or JSON
            // null.
            return Download<WaitStockInfo>(url, token, "DownloadPlasmaWaitStockInfo", out message);
        }

        /// <summary>下载待分拣血浆批次。失败时返回 null，原因在 message。</summary>
        public static PlasmaData[] DownloadWaitSelectPlasmaData(string url, string token, out string message)
        {
            return Download<PlasmaData>(url, token, "DownloadWaitSelectPlasmaData", out message);
        }

        /// <summary>上传投产挑浆结果。</summary>
        public static bool UploadSelectedPlasmaData(string url, string token, ResultPlasmaData[] datas, out string message)
        {
            // A null array is sent as an empty JSON array [] rather than as null.
            return Post(url, token, "UploadSelectedPlasmaData", datas ?? new ResultPlasmaData[0], out _, out message);
        }

        /// <summary>上传非生产挑浆结果。</summary>
        public static bool UploadSelectedPlasmaData(string url, string token, NonproductivePlasmaData[] datas, out string message)
        {
            // This overload has the same name as the productive upload but posts to
            // UploadNonproductivePlasmaData; the compiler chooses between them by the array's
            // element type.
            return Post(url, token, "UploadNonproductivePlasmaData", datas ?? new NonproductivePlasmaData[0], out _, out message);
        }

        private static T[] Download<T>(string url, string token, string method, out string message)
        {
            // An empty object serializes to {}, which is the body every download sends.
            if (!Post(url, token, method, new object(), out JToken data, out message))
            {
                return null;
            }
            try
            {
                // A success whose data is absent or JSON null counts as an empty list.
                if (data == null || data.Type == JTokenType.Null)
                {
                    return new T[0];
                }
                // Data that is not an array, or a field of the wrong type, throws here and is
                // reported as a format error with a null result.
                return data.ToObject<T[]>() ?? new T[0];
            }
            catch (Exception ex)
            {
                message = "返回数据格式错误: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// POSTs body as JSON to {url}/{method} and unwraps the answer's envelope. True only for
        /// code 0; data is the envelope's data. Never throws.
        /// </summary>
        private static bool Post(string url, string token, string method, object body, out JToken data, out string message)
        {
            // Set first so that every failure path leaves data null.
            data = null;
            if (string.IsNullOrWhiteSpace(url))
            {
                message = "未配置接口地址";
                return false;
            }
            // Surrounding spaces and trailing slashes are dropped before the method name is added;
            // for example, a url of " svc/ " and method "M" give "svc/M".
            string address = url.Trim().TrimEnd('/') + "/" + method;
            string text;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                request.Accept = "application/json";
                // A null token is sent as an empty header value.
                request.Headers["token"] = token ?? "";
                request.Timeout = TimeoutMilliseconds;
                request.ReadWriteTimeout = TimeoutMilliseconds;
                // Each call opens a fresh connection. With Expect100Continue off, the body is sent
                // at once instead of waiting for a 100-Continue reply.
                request.KeepAlive = false;
                request.ServicePoint.Expect100Continue = false;
                // The body is UTF-8 without a byte-order mark, matching the declared charset.
                // ContentLength must be the byte count, not the character count.
                byte[] bytes = new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(body));
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                // GetResponse throws WebException for non-success HTTP statuses, so those are
                // handled in the catch below.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    text = ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // No response object means the request never got an HTTP answer, for example after
                // a timeout or a refused connection.
                if (response == null)
                {
                    message = "接口无应答: " + ex.Message;
                    return false;
                }
                using (response)
                {
                    string reason = null;
                    try
                    {
                        // The error body is checked for an envelope message; if it cannot be
                        // parsed, the exception is discarded and the status description is used
                        // instead.
                        reason = JObject.Parse(ReadBody(response)).Value<string>("message");
                    }
                    catch (Exception)
                    {
                    }
                    // For example, a 500 reply whose body carries message "x" gives "HTTP 500 x";
                    // without a message, the server's status description follows the number.
                    message = string.Format("HTTP {0} {1}", (int)response.StatusCode,
                        string.IsNullOrEmpty(reason) ? response.StatusDescription : reason);
                }
                return false;
            }
            catch (Exception ex)
            {
                message = "接口调用失败: " + ex.Message;
                return false;
            }

            try
            {
                // A body that is not a JSON object, including an array or empty text, throws and
                // becomes a format error.
                JObject envelope = JObject.Parse(text);
                JToken code = envelope["code"];
                message = envelope.Value<string>("message") ?? "";
                // The code is compared as text, so both 0 and "0" pass; a missing code is reported
                // as code=null and fails.
                string codeText = code == null ? "null" : code.ToString();
                if (codeText != "0")
                {
                    message = string.Format("接口返回错误(code={0}): {1}", codeText, message);
                    return false;
                }
                // data may still be null or JSON null here, and Download treats that as an empty
                // list.
                data = envelope["data"];
                return true;
            }
            catch (Exception ex)
            {
                message = "返回数据格式错误: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The body is always decoded as UTF-8, whatever charset the response declares.
        /// </summary>
        private static string ReadBody(HttpWebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
