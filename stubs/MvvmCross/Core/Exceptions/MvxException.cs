// Stand-in for MvvmCross (not served here): MvvmCross's exception types.
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException() { }
        public MvxException(string message) : base(message) { }
        public MvxException(string messageFormat, params object[] args) : base(string.Format(messageFormat, args)) { }
        public MvxException(Exception innerException, string messageFormat, params object[] args)
            : base(string.Format(messageFormat, args), innerException) { }
    }
}

namespace MvvmCross.IoC
{
    public class MvxIoCResolveException : MvvmCross.Exceptions.MvxException
    {
        public MvxIoCResolveException(string messageFormat, params object[] args) : base(messageFormat, args) { }
        public MvxIoCResolveException(Exception innerException, string messageFormat, params object[] args)
            : base(innerException, messageFormat, args) { }
    }
}
