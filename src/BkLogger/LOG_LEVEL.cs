/*
 * Log severity levels, each a distinct power of two from DEBUG to ERROR.
 */
using System.Windows;

namespace BkLogger
{
    public enum LOG_LEVEL { DEBUG = 1, INFO = 2, WARN = 4, ERROR = 8 }
}
