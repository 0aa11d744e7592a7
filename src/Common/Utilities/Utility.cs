/*
 * Static extension and helper methods, grouped into reflection copying, enum and number parsing,
 * French relative-date text, and string clean-up. Further groups cover JSON and XML serialization
 * round-trips and HTTP fetching. The fetch path runs from GetBodyNode, which normalises the URL,
 * to GetPage. GetPage downloads through TryAction with one retry and wraps the text and status in
 * a PageResult. GetBodyNode then repairs unclosed table rows, parses the HTML and returns a
 * NodeResult. No state is shared between calls: each method creates its own WebClient, request or
 * serializer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using HtmlAgilityPack;
using MongoDB.Bson;

namespace CineBot.Utilities
{
    public static class Utility
    {

        /// <summary>
        /// Shallow copy: creates a new T with its parameterless constructor, then copies each
        /// writable property by name from s. Reference-typed values such as lists end up shared by
        /// both objects. Properties whose type name contains "EntitySet" are skipped and keep the
        /// new instance's defaults. s must not be null.
        /// </summary>
        public static T GetCopy<T>(this T s)
        {
            var obj = Activator.CreateInstance<T>();
            var props = obj.GetType().GetProperties();

            foreach (var prop in props)
            {
                if (prop.CanWrite && !prop.PropertyType.Name.Contains("EntitySet"))
                {
                    var val = s.GetType().GetProperty(prop.Name).GetValue(s, null);
                    prop.SetValue(obj, val, null);
                }
            }
            return obj;
        }

        /// <summary>
        /// Turns the time elapsed since date, measured against local DateTime.Now, into French
        /// relative text. Counts are rounded to the nearest integer, with ties going to even. For
        /// example, 90 seconds ago gives 1.5 minutes, which becomes "Il y a 2 minutes", and 100
        /// days ago gives 100 / 30 = 3.33, which becomes "il y a 3 mois". A date in the future
        /// makes every test fail, so the plain date.ToString() is returned.
        /// </summary>
        public static string FormateDate(DateTime date)
        {
            var result = date.ToString();

            var now = DateTime.Now;
            var dt = now - date;

            if (dt.TotalSeconds == 0)
                result = "Tout de suite";
            else if (dt.TotalSeconds > 0 && dt.TotalSeconds <= 1)
                result = "Environ une seconde";
            else if (dt.TotalSeconds > 1 && dt.TotalSeconds <= 60)
                result = "Il y a " + Convert.ToInt32(dt.TotalSeconds) + " secondes";
            else if (dt.TotalMinutes > 0 && dt.TotalMinutes <= 1)
                result = "Environ une minute";
            else if (dt.TotalMinutes > 1 && dt.TotalMinutes <= 60)
                result = "Il y a " + Convert.ToInt32(dt.TotalMinutes) + " minutes";
            else if (dt.TotalHours > 1 && dt.TotalHours < 2)
                result = "Environ une heure";
            else if (dt.TotalHours > 2 && dt.TotalHours <= 24)
                result = "Environ " + Convert.ToInt32(dt.TotalHours) + " heures";
            else if (dt.TotalDays >= 1 && dt.TotalDays < 2)
                result = "Hier, à " + date.Hour + "h" + date.Minute;
            else if (dt.TotalDays >= 2 && dt.TotalDays < 7)
                result = "" + date.DayOfWeek + ", à " + date.Hour + "h" + date.Minute;
            else if (dt.TotalDays >= 7 && dt.TotalDays < 14)
                result = "il y a une semaine";
            else if (dt.TotalDays >= 14 && dt.TotalDays < 21)
                result = "il y a deux semaines";
            else if (dt.TotalDays >= 21 && dt.TotalDays < 60)
                result = "il y a un moi";
            else if (dt.TotalDays / 30 > 0)
                result = "il y a " + Convert.ToInt32(dt.TotalDays / 30) + " mois";

            return result;
        }

        public static class MemberInfoGetting
        {
            /// <summary>
            /// Returns the name of the member accessed in the lambda, e.g. () =&gt; film.Name gives
            /// "Name". A lambda whose body is not a plain member access fails the cast with
            /// InvalidCastException.
            /// </summary>
            public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
            {
                var expressionBody = (MemberExpression)memberExpression.Body;
                return expressionBody.Member.Name;
            }
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of an enum value, falling back to its name. Any
        /// non-enum struct is rejected with ArgumentException.
        /// </summary>
        public static string GetDescription<T>(this T enumerationValue)
            where T : struct
        {
            var type = enumerationValue.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", "enumerationValue");
            }

            //Tries to find a DescriptionAttribute for a potential friendly name
            //for the enum
            var memberInfo = type.GetMember(enumerationValue.ToString());
            // A value with no named member, such as a cast integer or a flag combination, finds no
            // member and falls back to ToString.
            if (memberInfo.Length > 0)
            {
                var attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    //Pull out the description value
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }
            //If we have no description attribute, just return the ToString of the enum
            return enumerationValue.ToString();
        }

        /// <summary>
        /// Every run of whitespace, even a single tab or newline, becomes exactly one space, so "a
        /// \t\n b" becomes "a b". Leading and trailing whitespace is collapsed but not removed.
        /// </summary>
        public static string DeleteExtraSpace(this string str)
        {
            return Regex.Replace(str, @"\s+?\s*", " ");
        }

        /// <summary>
        /// Parses as float using the current culture, so the accepted decimal separator depends on
        /// the thread culture.
        /// </summary>
        public static bool IsNumeric(this string s)
        {
            float output;
            return float.TryParse(s, out output);
        }

        /// <summary>
        /// Finds T's static TryParse(string, out T) by reflection and calls it. The parsed value is
        /// read back from pars[1], where the out argument lands. Returns null when T has no such
        /// method or parsing fails, e.g. "42".ToNumber&lt;int&gt;() gives 42 and
        /// "x".ToNumber&lt;int&gt;() gives null.
        /// </summary>
        public static T? ToNumber<T>(this string input) where T : struct
        {
            var method = typeof(T).GetMethod("TryParse", new[] { typeof(string), typeof(T).MakeByRefType() });
            var pars = new object[] { input, null };
            if (method != null)
            {
                var retVal = (bool)method.Invoke(typeof(T), pars);
                if (retVal)
                    return (T)pars[1];
            }
            return null;
        }

        public static int GetIso8601WeekOfYear(this DateTime time)
        {
            // Seriously cheat.  If its Monday, Tuesday or Wednesday, then it'll 
            // be the same week# as whatever Thursday, Friday or Saturday are,
            // and we always get those right
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
            // Shifting Monday to Wednesday by three days lands on the Thursday to Saturday of the
            // same week. So a Monday at year end whose Thursday falls in the new year is counted
            // as week 1.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                time = time.AddDays(3);
            }

            // Return the week of our adjusted day
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Returns the tuple as (height, width), in that order. It makes two requests: a HEAD
        /// request to check the content type, then a full download. Returns null when the type is
        /// not an image.
        /// </summary>
        public static Tuple<int, int> GetHeigthWidthImage(this string url)
        {
            if (!IsImageUrl(url))
                return null;

            var webClient = new WebClient();

            var data = webClient.DownloadData(url);

            var im = ByteToImage(data);
            return new Tuple<int, int>(im.Height, im.Width);
        }

        /// <summary>
        /// This function is used to convert byte array to Image.
        /// </summary>
        /// <param name="blob">Image data to convert</param>
        /// <returns>Returns converted image</returns>
        public static Bitmap ByteToImage(byte[] blob)
        {

            // The stream is not disposed here, because a Bitmap created from a stream needs that
            // stream open while the image is in use.
            var mStream = new MemoryStream();
            mStream.Write(blob, 0, blob.Length);
            mStream.Seek(0, SeekOrigin.Begin);

            return new Bitmap(mStream);
        }
        /// <summary>
        /// Sends a HEAD request, so only headers are fetched. The content type is lowercased before
        /// the "image/" prefix test, so the check ignores case.
        /// </summary>
        private static bool IsImageUrl(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "HEAD";
            using (var resp = req.GetResponse())
            {
                return resp.ContentType.ToLower(CultureInfo.InvariantCulture).StartsWith("image/");
            }
        }

        public static bool IsNullOrEmpty(this string data)
        {
            return string.IsNullOrEmpty(data);
        }

        /// <summary>
        /// Parses case-insensitively and returns defaultValue for null, empty or unparsable input.
        /// Enum.TryParse also accepts numeric strings, so a number with no named member still
        /// parses.
        /// </summary>
        public static T ToEnum<T>(this string value, T defaultValue)
            where T : struct
        {
            if (String.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            T result;
            return Enum.TryParse<T>(value, true, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Downloads the whole body to test existence. A 404 gives false, while every other
        /// WebException is rethrown and non-web exceptions propagate unchanged.
        /// </summary>
        public static bool UrlExists(string url)
        {
            try
            {
                new WebClient().DownloadData(url);
                return true;
            }
            catch (WebException ex)
            {
                if ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                    return false;
                throw;
            }
        }

        /// <summary>
        /// Measures wall-clock seconds with DateTime.Now around a single invocation. An exception
        /// from action propagates and no time is returned.
        /// </summary>
        public static double GetExecutionTimes(Action action)
        {
            var start = DateTime.Now;

            action.Invoke();

            return DateTime.Now.Subtract(start).TotalSeconds;
        }

        /// <summary>
        /// Removes only "\r\n" pairs, so lone "\n" or "\r" characters inside the text stay.
        /// Surrounding whitespace is then trimmed.
        /// </summary>
        public static string InnerTextCleaner(this string txt)
        {
            return txt.Replace("\r\n", string.Empty).Trim();
        }

        /// <summary>
        /// The contract comes from the compile-time type T, not from obj's runtime type. The output
        /// bytes are decoded as UTF-8.
        /// </summary>
        public static string ToJSON<T>(this T obj) where T : class
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// obj only supplies T for type inference, and its contents are ignored. The result is a
        /// new instance, or null when the read object is not a T.
        /// </summary>
        public static T FromJSON<T>(this T obj, string json) where T : class
        {
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                var ser = new DataContractJsonSerializer(typeof(T));
                return ser.ReadObject(ms) as T;
            }
        }

        /// <summary>
        /// Uses the runtime type of obj for the contract. Rewinding to position 0 is needed before
        /// reading the written XML back as a string. Pairs with Deserialize(string, Type).
        /// </summary>
        public static string Serialize(object obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamReader reader = new StreamReader(memoryStream))
            {
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                serializer.WriteObject(memoryStream, obj);
                memoryStream.Position = 0;
                return reader.ReadToEnd();
            }
        }
        /// <summary>
        /// The XML is encoded as UTF-8 and rewound before reading. toType must match the contract
        /// used when writing.
        /// </summary>
        public static object Deserialize(string xml, Type toType)
        {
            using (Stream stream = new MemoryStream())
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                var deserializer = new DataContractSerializer(toType);
                return deserializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// XmlSerializer counterpart of Serialize(object), pairing with Deserialize&lt;T&gt;. A
        /// null value throws ArgumentException, and caller settings replace the default set
        /// entirely.
        /// </summary>
        public static string Serialize<T>(T value, XmlWriterSettings xmlWriterSettings = null)
        {
            if (value == null)
            {
                throw new ArgumentException("value");
            }
            var serializer = new XmlSerializer(typeof(T));
            XmlWriterSettings settings = xmlWriterSettings ?? new XmlWriterSettings()
            {
                Encoding = new UnicodeEncoding(false, false), // no BOM in a .NET string
                Indent = false,
                OmitXmlDeclaration = false
            };

            using (var textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    serializer.Serialize(xmlWriter, value);
                }
                return textWriter.ToString();
            }
        }
        /// <summary>
        /// Rejects null or empty input with ArgumentException before parsing. Invalid XML or a root
        /// that does not match T throws from the serializer.
        /// </summary>
        public static T Deserialize<T>(string xml, XmlReaderSettings xmlReaderSettings = null)
        {
            if (String.IsNullOrEmpty(xml))
            {
                throw new ArgumentException("xml");
            }
            var serializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = xmlReaderSettings ?? new XmlReaderSettings();
            using (var textReader = new StringReader(xml))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
                {
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// Runs action up to count times, sleeping 3 seconds after each failure. The last failure
        /// is rethrown to the caller. Returns false once an attempt succeeds; with count at zero or
        /// below, the action never runs and true is returned. For count 2, two failures mean one
        /// 3-second wait followed by the rethrow.
        /// </summary>
        public static bool TryAction(Action action, Int32 count)
        {
            var result = true;
            while (result && count > 0)
            {
                try
                {
                    action.Invoke();
                    result = false;
                }
                catch
                {
                    // On the final attempt the original exception is rethrown, so callers see the
                    // real error rather than a return value.
                    if (count == 1)
                        throw;
                    count--;
                    Thread.Sleep(3000);
                }
            }
            return result;
        }

        /// <summary>
        /// Downloads url as UTF-8 text with one retry. An empty or null url gives BadRequest with
        /// empty HTML.
        /// </summary>
        public static PageResult GetPage(string url)
        {
            if (string.IsNullOrEmpty(url))
                return new PageResult(string.Empty, HttpStatusCode.BadRequest);

            byte[] arr = null;
            // ExpectationFailed stays as the status when a WebException carries no HTTP response,
            // such as a DNS or timeout failure.
            var status = HttpStatusCode.ExpectationFailed;
            try
            {
                // Only WebException is caught below, so other exceptions rethrown by TryAction
                // escape GetPage.
                TryAction(() =>
                {
                    var webClient = new WebClient { Credentials = CredentialCache.DefaultCredentials };
                    webClient.Headers["User-Agent"] = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.97 Safari/537.36";
                    arr = webClient.DownloadData(url);
                }, 2);
                status = HttpStatusCode.OK;
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    var response = ex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        status = response.StatusCode;
                    }
                }
            }

            // A failed download leaves arr null, which becomes empty HTML, so callers can always
            // read Html.
            return new PageResult(arr != null ? Encoding.UTF8.GetString(arr) : string.Empty, status);
        }

        /// <summary>
        /// Downloads the page, then rewrites its links against the scheme and authority of
        /// sourceUrl followed by "/", dropping any path.
        /// </summary>
        public static string RelativeToAbsolutePathsInHtml(string sourceUrl)
        {
            var webClient = new WebClient();
            var data = webClient.DownloadData(sourceUrl);
            var html = new UTF8Encoding().GetString(data);

            var absoluteUri = new Uri(sourceUrl);
            return ConvertRelativePathsToAbsolute(html,
                absoluteUri.Scheme + Uri.SchemeDelimiter + //http://
                absoluteUri.Authority + "/");
        }

        public static string ConvertRelativePathsToAbsolute(string text, string absoluteUrl)
        {
            // Prefixes every src or href value that does not start with "http" with absoluteUrl. A
            // root-relative "/x" therefore first becomes absoluteUrl + "/x".
            var result = Regex.Replace(text, "<(.*?)(src|href)=\"(?!http)(.*?)\"(.*?)>",
                "<$1$2=\"" + absoluteUrl + "$3\"$4>", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // Collapses that doubled slash, but it replaces every occurrence of absoluteUrl + "/"
            // in the whole text, not just in rewritten attributes.
            return result.Replace(absoluteUrl + "/", absoluteUrl);
        }

        public static NodeResult GetBodyNode(string url)
        {
            var doc = new HtmlDocument();
            HtmlNode node = null;
            PageResult page = null;
            try
            {
                url = !url.Contains("http://") && !url.Contains("https://") ? string.Format("http://{0}", url) : url;
                page = GetPage(url);

                // Appends "</tr>" after each row whose content runs into the next "<tr",
                // "</tbody>" or "</table>" without a closing tag, so rows are not nested when
                // parsed.
                var withTrHtml = Regex.Replace(page.Html, @"<tr[^>]*>(?:(?!</?tr>|</tbody>|</table>).)*?(?=<tr[^>]*>|</tbody>|</table>)", "$&</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                doc.LoadHtml(withTrHtml);

                if (doc.DocumentNode != null)
                {
                    var body = doc.DocumentNode.SelectSingleNode("//body");
                    if (body != null)
                        node = body.ParentNode;
                }

            }
            catch (OutOfMemoryException)
            {
                node = null;
            }


            // The result is null only when GetPage itself did not return, which with this catch
            // means it ran out of memory.
            return page != null ? new NodeResult(node, page.StatusException) : null;
        }
    }
}
