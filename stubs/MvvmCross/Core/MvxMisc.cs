// Stand-in for MvvmCross (not served here): small types of the Logging and Localization namespaces (which
// the project imports), the property injector and the request text serializer.
using System;
using MvvmCross.Base;

namespace MvvmCross.Logging
{
    /// <summary>Log levels as MvvmCross names them.</summary>
    public enum MvxLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}

namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }
}

namespace MvvmCross.IoC
{
    /// <summary>Named by the project's linker hints only.</summary>
    public class MvxPropertyInjector
    {
    }
}

namespace MvvmCross.Core.Parse.StringDictionary
{
    /// <summary>Turns view model requests into text and back (JSON), e.g. to carry them in an intent.</summary>
    public class MvxViewModelRequestCustomTextSerializer
    {
        private readonly IMvxJsonConverter _json = new MvxJsonConverter();

        public string SerializeObject(object toSerialise) => _json.SerializeObject(toSerialise);
        public T DeserializeObject<T>(string inputText) => _json.DeserializeObject<T>(inputText);
        public object DeserializeObject(Type type, string inputText) => _json.DeserializeObject(type, inputText);
    }
}
