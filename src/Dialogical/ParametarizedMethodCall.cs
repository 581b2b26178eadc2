/*
 * Parses a text command of the form "methodName param1 param2" into a method name and string
 * parameters. It rejects any command that has both string parameters and a parameter-set asset.
 */
using System.Text.RegularExpressions;

namespace Dialogical
{
    public struct ParametarizedMethodCall
    {
        public string methodName;
        public string[] parameters;
        public bool hasParameters;
        public bool hasSOParameterSet;

        /// <summary>
        /// Method string format must be in following order: methodName param1 param2 param3 etc.
        /// </summary>
        public bool TryInitialize(string methodWithParam, bool hasSOParameterSet)
        {
            // A null string throws here, outside the try block.
            methodWithParam = methodWithParam.Trim(); // Trim whitespace in the beginning and end of a string
            // For example, "  Foo   1  x " becomes "Foo 1 x", which yields methodName "Foo" and
            // parameters ["1","x"].
            methodWithParam = Regex.Replace(methodWithParam, @"\s+", " "); // Replace multiple whitespaces with one - better directly asserting try,catch statement for detecting exceptions
            var elements = methodWithParam.Split(' ');
            try
            {
                if (elements.Length == 0)
                {
                    CantParseMessage();
                    return false;
                }
                else
                if (elements.Length == 1)
                {
                    methodName = elements[0];
                    parameters = null;
                    hasParameters = false;
                    return true;
                }
                else
                {
                    methodName = elements[0];
                    // This reads the argument, which hides the struct field of the same name; the
                    // field is not assigned anywhere in this struct.
                    if (hasSOParameterSet)
                    {
                        CantParseMessage("Method has both string parameters and SO parameter set. Operation aborted.");
                        return false;
                    }
                    parameters = new string[elements.Length - 1];
                    for (int i = 1; i < elements.Length; i++)
                    {
                        parameters[i - 1] = elements[i];
                    }
                    hasParameters = true;
                    return true;
                }
            }
            catch
            {
                CantParseMessage();
                return false;
            }
        }

        /// <summary>
        /// Logs the error and clears the parsed fields so that a failed parse leaves no old values
        /// behind.
        /// </summary>
        void CantParseMessage(string message = "Non-parsable method call supplied.")
        {
            UnityEngine.Debug.LogError(message);
            methodName = string.Empty;
            parameters = null;
            hasParameters = false;
        }
    }
}
