/*
 * Maps a nested XML reply for XmlSerializer: root, user_generated_content, response, then a
 * message holding an upload token, expiry and URLs.
 */
using System;
using System.Xml.Serialization;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Without XmlRoot, XmlSerializer expects the root element to be named UGCResponse.
    /// </summary>
    public class UGCResponse
    {
        [XmlElement("user_generated_content")]
        public UserGeneratedContent UserGeneratedContent { get; set; }

    }

    public class UserGeneratedContent
    {
        [XmlElement("response")]
        public Response Response { get; set; }
    }

    public class Response
    {
        [XmlElement("serviceName")]
        public string ServiceName { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        [XmlElement("operationName")]
        public string OperationName { get; set; }

        [XmlElement("serviceStatus")]
        public string ServiceStatus { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("message")]
        public Message Message { get; set; }

        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
    }

    public class Message
    {
        [XmlElement("uploadtoken")]
        public string Uploadtoken { get; set; }

        /// <summary>
        /// Kept as text; callers must parse it to get a number of seconds.
        /// </summary>
        [XmlElement("expiration_in_seconds")]
        public string ExpirationInSeconds { get; set; }

        [XmlElement("url")]
        public string Url { get; set; }

        [XmlElement("fullurl")]
        public string FullUrl { get; set; }
    }
}
