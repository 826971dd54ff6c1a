/*
 * Plain data shapes for service replies, built from code and message pairs; their data and error
 * fields are typed object, so any JSON value can bind to them, and none of the classes has
 * behaviour.
 */
using System;

namespace NorraTia.Services
{
    public class Respcode
    {
        public string MessageCode { get; set; }

        public object codes { get; set; }

        public object  Success { get; set; }

        public object ErrorMessage { get; set; }
    }

    public class ErrCodeMssage
    {
        public string code { get; set; }

        public string message { get; set; }
    }

    public class ReplaceCode
    {
        public Object code { get; set; }

        public string message { get; set; }

        public Object data { get; set; }

        public Object errorMessage { get; set; }
    }


    public class Response
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public Object Data { get; set; }

        public Object ErrorMessage { get; set; }
    }
}
