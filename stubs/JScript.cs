// Stand-in for the Microsoft.JScript evaluation engine, which Mono does not have. Only the two
// members that Calculate calls are here; the evaluation is handed on to the Jint JavaScript engine.
namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        // One Jint engine per VsaEngine, so what one expression defines stays visible to the next.
        internal Jint.Engine Engine = new Jint.Engine();

        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}

namespace Microsoft.JScript
{
    public class Eval
    {
        /// <summary>
        /// Returns the value of the last statement; an expression that fails throws.
        /// </summary>
        public static object JScriptEvaluate(string source, Vsa.VsaEngine engine)
        {
            return engine.Engine.Execute(source).GetCompletionValue().ToObject();
        }
    }
}
