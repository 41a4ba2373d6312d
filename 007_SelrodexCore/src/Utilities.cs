/*
 * Provides static helpers for reading an assembly's default namespace, walking a path up to a
 * directory that exists, combining hash codes, getting a non-null delegate invocation list, and
 * formatting and merging stack frames. The three multi-value hash combiners seed a running result
 * with one value and fold the rest in chunks of seven, three or one, using the eight-, four- and
 * two-argument CombineHashCodes overloads. MergeWithCurrentStackFrame builds a frame list that the
 * ToString overloads render as text. UpdateController uses GetSafeInvocationList to read its
 * subscriber lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Globalization;
using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// This class contains various helper functions that can be used in any project
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Retreives the default namepsace of the assembly as specified inside the Properties folder, AssemblyInfo.
        /// </summary>
        /// <param name="_assembly">The assembly</param>
        /// <returns>The default namespace of the assembly.</returns>
        public static String GetDefaultNamespace(this Assembly _assembly)
        {
            // GetCustomAttribute returns null when the attribute is absent, and the
            // null-conditional then gives null, so a missing attribute and an attribute whose
            // DefaultNamespace is null both reach the throw below.
            DefaultNamespaceAttribute namespaceAttribute = _assembly.GetCustomAttribute<DefaultNamespaceAttribute>();
            String defaultNamespace = namespaceAttribute?.DefaultNamespace;
            
            if (defaultNamespace == null)
                throw new ArgumentException("The " + _assembly.FullName + " must set a DefaultNamespaceAttribute for this function to work properly.", "_assembly");

            return defaultNamespace;
        }

        public static String GetValidDirectory(String _directory)
        {
            // Each pass replaces the path with its parent until one exists. For example, with only
            // C:\a present, C:\a\b\c becomes C:\a\b and then C:\a, which is returned.
            while (!Directory.Exists(_directory))
            {
                // A path equal to its own root has no parent to climb to, so the walk restarts
                // from the user's personal folder instead.
                if (Path.GetPathRoot(_directory) == _directory)
                {
                    String personalDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    // TrimEnd makes "C:\x\" and "C:\x" compare equal, with case ignored. The throw
                    // fires only when the missing root is the personal folder itself, because
                    // falling back to it again could never succeed.
                    if (String.Equals(Path.GetFullPath(personalDir).TrimEnd('\\'), 
                                      Path.GetFullPath(_directory).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidOperationException("Failed to get a valid directory.");
                    }

                    // A missing root falls back to the personal folder.
                    _directory = personalDir;
                }
                else
                {
                    // GetDirectoryName drops the last path segment.
                    _directory = Path.GetDirectoryName(_directory);
                }
            }

            return _directory;
        }

        /// <summary>
        /// Combines multiple hash codes into one
        /// </summary>
        /// <param name="_args">Objects used to determine the final hashcode.</param>
        /// <returns>The combined hash code of all objects in enumerator _args.</returns>
        public static Int32 CombineListHashCodes<T>(IEnumerable<T> _args, Int32 _nbArgs)
        {
            // _nbArgs is the number of elements read from _args. Elements past that count are
            // never read.
            if (_nbArgs < 0)
                throw new ArgumentException(string.Format("_args must be greater than or equal to zero: {0}", _nbArgs), "_nbArgs");

            if (_args == null || _nbArgs == 0)
                return 0;

            // A single element's hash is returned unmixed.
            if (_nbArgs == 1)
                return _args.First().GetHashCode();

            int result;
            using (IEnumerator<T> args = _args.GetEnumerator())
            {
                // The first element seeds the result and the rest are folded in order. With
                // _nbArgs = 5, the seed is the first element and 4 remain. The next three use the
                // four-argument overload, and the fifth uses the two-argument one.
                args.MoveNext();
                result = args.Current.GetHashCode();
                _nbArgs--;
                while (_nbArgs > 0)
                {
                    if (_nbArgs >= 7)
                    {
                        args.MoveNext();
                        var arg1 = args.Current;
                        args.MoveNext();
                        var arg2 = args.Current;
                        args.MoveNext();
                        var arg3 = args.Current;
                        args.MoveNext();
                        var arg4 = args.Current;
                        args.MoveNext();
                        var arg5 = args.Current;
                        args.MoveNext();
                        var arg6 = args.Current;
                        args.MoveNext();
                        var arg7 = args.Current;
                        // The running result plus seven hashes fill the eight-argument overload.
                        result = CombineHashCodes(result, arg1.GetHashCode(), arg2.GetHashCode(), arg3.GetHashCode(),
                                                  arg4.GetHashCode(), arg5.GetHashCode(), arg6.GetHashCode(),
                                                  arg7.GetHashCode());
                        _nbArgs -= 7;
                    }
                    else if (_nbArgs >= 3)
                    {
                        args.MoveNext();
                        var arg1 = args.Current;
                        args.MoveNext();
                        var arg2 = args.Current;
                        args.MoveNext();
                        var arg3 = args.Current;
                        // The running result plus three hashes fill the four-argument overload.
                        result = CombineHashCodes(result, arg1.GetHashCode(), arg2.GetHashCode(), arg3.GetHashCode());
                        _nbArgs -= 3;
                    }
                    else
                    {
                        args.MoveNext();
                        result = CombineHashCodes(result, args.Current.GetHashCode());
                        _nbArgs--;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Combines multiple hash codes into one
        /// </summary>
        /// <param name="_codes">Hash codes used to determine the final hashcode.</param>
        /// <returns>The combined hash code of all codes in array _codes.</returns>
        public static Int32 CombineDynamicHashCodes(params Int32[] _codes)
        {
            // Unlike CombineListHashCodes, this walks from the end backwards. The same sequence
            // therefore gives a different result here than there, so these two methods must not be
            // mixed for one type's hash.
            if (_codes == null || _codes.Length == 0)
                return 0;

            if (_codes.Length == 1)
                return _codes[0];

            // Calling GetHashCode on an Int32 returns the value itself. The last code seeds the
            // result and the rest are folded in from the end backwards, each once.
            int result = _codes[_codes.Length - 1].GetHashCode(); 
            // For five codes [a,b,c,d,e], the result starts as e. At i = 3 it becomes
            // CombineHashCodes(e,d,c,b) and i drops to 0, then the last pass folds in a.
            for (int i = _codes.Length - 2; i >= 0;
                 /* i is decremented in the for loop body */)
            {
                // i >= 6 means at least seven codes remain, at indices 0 through i.
                if (i >= 6)
                {
                    result = CombineHashCodes(result, _codes[i], _codes[i-1], _codes[i-2], _codes[i-3], _codes[i-4], _codes[i-5], _codes[i-6]);
                    i -= 7;
                }
                else if (i >= 2)
                {
                    result = CombineHashCodes(result, _codes[i], _codes[i - 1], _codes[i - 2]);
                    i -= 3;
                }
                else
                {
                    result = CombineHashCodes(result, _codes[i]);
                    i -= 1;
                }
            }

            return result;
        }

        /// <summary>
        /// Combines multiple objects's hash codes into one
        /// </summary>
        /// <param name="_args">Objects used to determine the final hashcode.</param>
        /// <returns>The combined hash code of all objects in array _args.</returns>
        public static Int32 CombineObjectHashCodes(params Object[] _args)
        {
            // Mirrors CombineDynamicHashCodes, with GetHashCode called on each object, so an empty
            // or null array gives 0.
            if (_args == null || _args.Length == 0)
                return 0;

            if (_args.Length == 1)
                return _args[0].GetHashCode();

            int result = _args[_args.Length - 1].GetHashCode(); 
            for (int i = _args.Length - 2; i >= 0;
                 /* i is decremented in the for loop body */)
            {
                if (i >= 6)
                {
                    result = CombineHashCodes(result, _args[i].GetHashCode(), _args[i-1].GetHashCode(), _args[i-2].GetHashCode(),
                                              _args[i-3].GetHashCode(), _args[i-4].GetHashCode(), _args[i-5].GetHashCode(), _args[i-6].GetHashCode());
                    i -= 7;
                }
                else if (i >= 2)
                {
                    result = CombineHashCodes(result, _args[i].GetHashCode(), _args[i - 1].GetHashCode(), _args[i - 2].GetHashCode());
                    i -= 3;
                }
                else
                {
                    result = CombineHashCodes(result, _args[i].GetHashCode());
                    i -= 1;
                }
            }

            return result;
        }

        public static Int32 CombineHashCodes(Int32 _h1, Int32 _h2)
        {
            // Computes h1 * 33 XOR h2, wrapping on overflow in C#'s default unchecked context. For
            // example, h1 = 1 and h2 = 2 give 33 ^ 2 = 35.
            return ((_h1 << 5) + _h1) ^ _h2;
        }

        public static Int32 CombineHashCodes(Int32 _h1, Int32 _h2, Int32 _h3, Int32 _h4)
        {
            // Pairs are combined first and then merged. For example, (1,2,3,4) gives 35 and 103,
            // then CombineHashCodes(35, 103) = 1155 ^ 103 = 1252.
            return CombineHashCodes(CombineHashCodes(_h1, _h2), CombineHashCodes(_h3, _h4));
        }

        public static Int32 CombineHashCodes(Int32 _h1, Int32 _h2, Int32 _h3,
                                                 Int32 _h4, Int32 _h5, Int32 _h6,
                                                 Int32 _h7, Int32 _h8)
        {
            // Each half goes through the four-argument overload, so the eight hashes are folded as
            // a balanced tree rather than left to right.
            return CombineHashCodes(CombineHashCodes(_h1, _h2, _h3, _h4),
                                    CombineHashCodes(_h5, _h6, _h7, _h8));
        }

        /// <summary>
        /// Safely get a invocation list. This function won't fail on a null _handlers argument.
        /// If there are no handlers, it returns a zero length array.
        /// </summary>
        /// <param name="_handlers">Handlers</param>
        /// <returns>Non null invocation list</returns>
        public static Delegate[] GetSafeInvocationList(Delegate _handlers)
        {
            Delegate[] list = null;
            // GetInvocationList on a non-null delegate returns its targets, so the fallback below
            // applies only to a null input.
            if (_handlers != null)
            {
                list = _handlers.GetInvocationList();
            }

            // Every null input shares the same zero-length array, which lets UpdateController
            // iterate handlers for event names that have no subscribers.
            return list ?? EmptyDelegates;
        }

        #region ToString

        public static String ToString(String _message, Exception _e, IList<StackFrame> _fullStackFrame)
        {
            // Only the exception's Message is used, and the stack comes from _fullStackFrame
            // rather than _e's own trace.
            String stackTraceMessage = _e.Message;

            String result;
            // A null or empty message is left out instead of producing a blank first line. These
            // separators are always "\r\n", while the frame lines use Environment.NewLine.
            if (!String.IsNullOrEmpty(_message))
            {
                result = _message + "\r\n" + stackTraceMessage + "\r\n" + ToString(_fullStackFrame);
            }
            else
            {
                result = stackTraceMessage + "\r\n" + ToString(_fullStackFrame);
            }
            return result;
        }

        /// <summary>
        /// Renders each frame as "   at Type.Method[T](Int32 x) in file:line n", one per line,
        /// followed by a trailing newline. An empty list yields just that newline.
        /// </summary>
        public static String ToString(IList<StackFrame> _source)
        {
            Boolean tryToDetermineFilename = true;
            String atInFileLineNumber = "in {0}:line {1}";
            Boolean firstFrame = true;
            
            StringBuilder traceText = new StringBuilder(255);

            for (int frameNumber = 0; frameNumber < _source.Count; frameNumber++)
            {
                StackFrame sf = _source[frameNumber];
                MethodBase method = sf.GetMethod();

                // Frames without a method are skipped entirely. firstFrame flips only on a written
                // frame, so skipped frames leave no blank lines.
                if (method != null)
                {
                    if (firstFrame)
                    {
                        firstFrame = false;
                    }
                    else
                    {
                        traceText.Append(Environment.NewLine);
                    }

                    traceText.AppendFormat(CultureInfo.InvariantCulture, "   at ");

                    Type cls = method.DeclaringType;
                    if (cls != null)
                    {
                        // Nested types report their names with '+', which is turned into '.'.
                        traceText.Append(cls.FullName.Replace('+', '.'));
                        traceText.Append(".");
                    }
                    traceText.Append(method.Name);

                    // deal with the generic portion of the method 
                    if (method is MethodInfo && ((MethodInfo)method).IsGenericMethod)
                    {
                        // Generic arguments use the short type Name, without a namespace.
                        Type[] typeArguments = ((MethodInfo)method).GetGenericArguments();
                        traceText.Append("[");
                        Boolean firstTypeParameter = true;

                        for (int j = 0; j < typeArguments.Length; j++)
                        {
                            if (!firstTypeParameter)
                            {
                                traceText.Append(",");
                            }
                            else
                            {
                                firstTypeParameter = false;
                            }

                            traceText.Append(typeArguments[j].Name);
                        }
                        traceText.Append("]");
                    }

                    traceText.Append("(");
                    ParameterInfo[] pi = method.GetParameters();
                    Boolean firstParam = true;
                    for (int j = 0; j < pi.Length; j++)
                    {
                        if (!firstParam)
                        {
                            traceText.Append(", ");
                        }
                        else
                        {
                            firstParam = false;
                        }

                        String typeName = "<UnknownType>";
                        if (pi[j].ParameterType != null)
                        {
                            typeName = pi[j].ParameterType.Name;
                        }

                        traceText.Append(typeName + " " + pi[j].Name);
                    }
                    traceText.Append(")");

                    // An IL offset of -1 means the position is unknown, so no file lookup is
                    // attempted.
                    if (tryToDetermineFilename && sf.GetILOffset() != -1)
                    {
                        String fileName = null;

                        try
                        {
                            fileName = sf.GetFileName();
                        }
                        catch (NotSupportedException)
                        {
                            // After the first refused lookup, tryToDetermineFilename stays false,
                            // and no later frame tries again.
                            tryToDetermineFilename = false;
                        }
                        catch (System.Security.SecurityException)
                        {
                            tryToDetermineFilename = false;
                        }

                        // GetFileName returns null when no file information is available, for
                        // example without debug symbols, and then the location suffix is omitted.
                        if (fileName != null)
                        {
                            traceText.Append(' ');
                            traceText.AppendFormat(CultureInfo.InvariantCulture, atInFileLineNumber, fileName, sf.GetFileLineNumber());
                        }
                    }
                }
            }

            traceText.Append(Environment.NewLine);

            return traceText.ToString();
        }
        #endregion

        #region Private methods

        private static readonly Delegate[] EmptyDelegates = new Delegate[0];

        /// <summary>
        /// Returns the exception's frames first, from the throw site outward, followed by the
        /// current call stack, giving one continuous trace from the throw point to the outermost
        /// caller.
        /// </summary>
        public static List<StackFrame> MergeWithCurrentStackFrame(Exception _exception, Int32 _frameToSkip)
        {
            // Get the current stack trace
            List<StackFrame> fullStackTrace = new List<StackFrame>();

            StackTrace exceptionStackTrace = null;

            // StackTrace is null for an exception that was never thrown, and then only the current
            // stack is returned.
            if (_exception.StackTrace != null)
            {
                exceptionStackTrace = new StackTrace(_exception, true);
                
                StackFrame[] frames = exceptionStackTrace.GetFrames();
                if (frames != null && frames.Length > 0)
                {
                    fullStackTrace.AddRange(frames);
                }
            }

            // A skip count of 0 would start at this method, so the extra 2 drops this method and
            // its direct caller before _frameToSkip more frames are dropped.
            StackTrace currentStackTrace = new StackTrace(_frameToSkip + 2, true);

            StackFrame[] temp = currentStackTrace.GetFrames();
            if (temp != null && temp.Length > 0)
            {
                fullStackTrace.AddRange(temp);
            }

            return fullStackTrace;
        }
        #endregion

    }
}
