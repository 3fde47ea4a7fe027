using System.Diagnostics;
using System.Security.Permissions;
using EvtaNex.Descriptor;
using EvtaNex.Exceptions;

namespace EvtaNex.DataModel
{
    /// <summary>
    /// Provides methods to evaluate whether a call to a native method worked.
    /// The routines raise appropriate exceptions or return Boolean results.
    /// The routines also log errors where and when appropriate.
    /// </summary>
    public static class NativeMethodsHelper
    {
        // The following variables control how this class works.
        private static bool _debugOnly;
        /// <summary>
        /// All three flags start false. Only _debugOnly is set by the static constructor.
        /// </summary>
        private static bool _debugErrorAsExcption;
        private static bool _errorToConsole;
        private static bool _errorAsException;

        /// <summary>
        /// Specifies whether error raises exception in debug mode.
        /// </summary>
        public static bool DebugErrorAsException
        {
            get { return _debugErrorAsExcption; }
            set { _debugErrorAsExcption = value; }
        }

        /// <summary>   
        /// Specifies whether <see cref="EvtaNex.DataModel.NativeMethodsHelper"/> should 
        /// write to the debug console only (true) or to Console.Out and exceptions only (false).
        /// </summary>
        /// <value>
        /// true if <see cref="EvtaNex.DataModel.NativeMethodsHelper"/> should 
        /// write to the debug console only, otherwise false.
        /// </value>
        public static bool DebugOnly
        {
            get { return _debugOnly; }
            set { _debugOnly = value; }
        }

        /// <summary>
        /// Specifies whether errors are raised as exceptions or not.
        /// </summary>
        public static bool ErrorAsException
        {
            get { return _errorAsException; }
            set { _errorAsException = value; }
        }

        /// <summary>
        /// Specifies whether errors are written to the console.
        /// </summary>
        public static bool ErrorToConsole
        {
            get { return _errorToConsole; }
            set { _errorToConsole = value; }
        }

        /// <summary>
        /// Default behavior is that messages go to the debug listeners only: nothing is thrown and
        /// nothing is written to the console until a caller changes the flags.
        /// </summary>
        static NativeMethodsHelper()
        {
            _debugOnly = true;
        }

        /// <summary>
        /// Checks an error situation and raises exception in qualified context.
        /// </summary>
        /// <param name="isErrorCondition">
        /// If isErrorCondition == true then raise exception in qualified context.
        /// </param>
        /// <param name="message">
        /// The message to be displayed according to the evaluation.
        /// </param>
        public static void Evaluate(bool isErrorCondition, string message)
        {
            if (isErrorCondition)
            {
                ProcessMessage(message);
            }
        }

        /// <summary>
        /// Checks whether a native result equals the error condition and processes the message if so.
        /// </summary>
        public static void Evaluate(int nativeResult, int errorCondition, string message)
        {
            // For example, Evaluate(result, 0, message) processes the message only when result is
            // 0. Any other value is ignored.
            Evaluate(nativeResult == errorCondition, message);
        }

        /// <summary>
        /// Checks whether a native result equals the error condition and processes the message if so.
        /// </summary>
        [System.CLSCompliant(false)]
        public static void Evaluate(uint nativeResult, uint errorCondition, string message)
        {
            // The unsigned overload compares native results as uint, without casting to int. It is
            // marked non-CLS-compliant because uint is outside the CLS.
            Evaluate(nativeResult == errorCondition, message);
        }

        /// <summary>
        /// Dispatcher of the process.
        /// Mostly for Target.DebugErrorAsException = true
        /// </summary>
        public static void ProcessMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                // A null or empty message is never written anywhere. It is raised only if the
                // throw flag of the active mode is set, and the inner ArgumentNullException
                // carries the same empty message.
                if ((_debugOnly && _debugErrorAsExcption)
                    || (!_debugOnly && _errorAsException))
                {
                    throw new NativeMethodsHelperException(message, new System.ArgumentNullException(message));
                }
            }
            else
            {
                // _debugOnly selects which flags apply. While it is true, ErrorToConsole and
                // ErrorAsException are ignored; while it is false, DebugErrorAsException is
                // ignored.
                if (_debugOnly) // Debug mode
                {
                    // Write to all debug listeners.
                    if (System.Diagnostics.Debug.Listeners.Count > 0)
                    {
                        foreach (TraceListener listener in Debug.Listeners)
                        {
                            // The listeners are called directly rather than through Debug.Write,
                            // which is conditional on DEBUG, so this output also happens in
                            // release builds. Write adds no line break, so separate lines require
                            // one in the message.
                            listener.Write(message);
                        }
                    }

                    // The message is written before the exception is raised, so it is recorded
                    // even when the caller catches the exception.
                    if (_debugErrorAsExcption)
                    {
                        throw new NativeMethodsHelperException(message);
                    }
                }
                else // Release mode
                {
                    if (_errorToConsole)
                    {
                        System.Console.Write(message);
                    }

                    if (_errorAsException)
                    {
                        throw new NativeMethodsHelperException(message);
                    }
                }
            }
        }
    } // End - Utility class.
}
