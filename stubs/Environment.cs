// Stand-in for Windows' machine environment, which Mono ignores off Windows. The Machine target
// reads and writes the registry key that Windows keeps it in; Mono stores that key in files, under
// MONO_REGISTRY_PATH where that is set. Every other call goes on to System.Environment.
using System;
using System.Collections;
using Microsoft.Win32;

namespace FixMissingLink
{
    static class Environment
    {
        private const string machineKey =
            @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";

        public static string NewLine
        {
            get { return System.Environment.NewLine; }
        }

        public static string UserName
        {
            get { return System.Environment.UserName; }
        }

        public static string GetEnvironmentVariable(string variable)
        {
            return System.Environment.GetEnvironmentVariable(variable);
        }

        /// <summary>
        /// A name the machine key does not hold is read from this process's environment, matched
        /// without regard to case, so the machine path starts as this process's PATH.
        /// </summary>
        public static string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target)
        {
            if (target != EnvironmentVariableTarget.Machine)
                return System.Environment.GetEnvironmentVariable(variable, target);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(machineKey))
            {
                object value = key == null ? null : key.GetValue(variable);
                if (value != null)
                    return value.ToString();
            }
            foreach (DictionaryEntry entry in System.Environment.GetEnvironmentVariables())
            {
                if (String.Equals((string)entry.Key, variable, StringComparison.OrdinalIgnoreCase))
                    return (string)entry.Value;
            }
            return null;
        }

        public static void SetEnvironmentVariable(string variable, string value,
            EnvironmentVariableTarget target)
        {
            if (target != EnvironmentVariableTarget.Machine)
            {
                System.Environment.SetEnvironmentVariable(variable, value, target);
                return;
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(machineKey))
            {
                key.SetValue(variable, value);
            }
        }
    }
}
