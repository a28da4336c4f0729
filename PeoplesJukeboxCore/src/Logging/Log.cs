using System;
using log4net;
using PeoplesJukebox.Core.Logging.Enums;

namespace PeoplesJukebox.Core.Logging
{
    public static class Log
    {
        private class LogItem
        {
            private LogLevel _level;
            private string _message;

            public LogLevel Level
            {
                get { return _level; }
                set { _level = value; }
            }

            public string Message
            {
                get { return _message; }
                set { _message = value; }
            } 
        }

        /// <summary>
        /// The logger is created lazily behind a double-checked lock, so log4net is configured from
        /// the XML config only once, on first use.
        /// </summary>
        private static ILog _logger;
        private static object syncLock = new object();

        private static ILog Logger
        {
            get
            {
                if (_logger == null)
                {
                    lock (syncLock)
                    {
                        if (_logger == null)
                        {
                            // Configure runs before GetLogger so the named logger picks up the
                            // configured appenders.
                            log4net.Config.XmlConfigurator.Configure();
                            _logger = LogManager.GetLogger("PeoplesJukebox.Log");
                        }
                    }           
                }

                return _logger;
            }
        }

        /// <summary>
        /// Overloads to log a Debug level message.
        /// </summary>
        /// <param name="message">String to log</param>
        public static void Debug(string message)
        {
            QueueLog(LogLevel.Debug, message);
        }

        /// <summary>
        /// Overloads to log a Debug level message.
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void Debug(string messageFormat, params object[] args)
        {
            QueueLog(LogLevel.Debug, messageFormat, args);
        }

        /// <summary>
        /// Overloads to log an Error level message.
        /// </summary>
        /// <param name="message"></param>
        public static void Error(string message)
        {
            QueueLog(LogLevel.Error, message);
        }

        /// <summary>
        /// Overloads to log an Error level message.
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void Error(string messageFormat, params object[] args)
        {
            QueueLog(LogLevel.Error, messageFormat, args);
        }

        /// <summary>
        /// Overloads to log a Fatal level message.
        /// </summary>
        /// <param name="message"></param>
        public static void Fatal(string message)
        {
            QueueLog(LogLevel.Fatal, message);
        }

        /// <summary>
        /// Overloads to log a Fatal level message.
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void Fatal(string messageFormat, params object[] args)
        {
            QueueLog(LogLevel.Fatal, messageFormat, args);
        }

        /// <summary>
        /// Overloads to log an Info level message.
        /// </summary>
        /// <param name="message"></param>
        public static void Info(string message)
        {
            QueueLog(LogLevel.Info, message);
        }

        /// <summary>
        /// Overloads to log an Info level message.
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void Info(string messageFormat, params object[] args)
        {
            QueueLog(LogLevel.Info, messageFormat, args);
        }

        /// <summary>
        /// Overloads to log a Warn level message.
        /// </summary>
        /// <param name="message"></param>
        public static void Warn(string message)
        {
            QueueLog(LogLevel.Warn, message);
        }

        /// <summary>
        /// Overloads to log a Warn level message.
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void Warn(string messageFormat, params object[] args)
        {
            QueueLog(LogLevel.Warn, messageFormat, args);
        }

        /// <summary>
        /// The QueueLog function is used to log messages. The message is formatted
        /// and written straight away.
        /// </summary>
        /// <param name="level">Log level (Error, Fatal, Debug, etc)</param>
        /// <param name="messageFormat">The messages to log</param>
        /// <param name="args">An optional array of objects to format the message with</param>
        private static void QueueLog(LogLevel level, string messageFormat, params object[] args)
        {
            // A plain message, given without args, is not formatted, so braces in it stay as text.
            WriteLogItem(new LogItem() { Level = level, Message = args.Length == 0 ? messageFormat : String.Format(messageFormat, args) });
        }

        /// <summary>
        /// This method is used to log this messages using log4net.
        /// </summary>
        /// <param name="state">A LogItem object.</param>
        private static void WriteLogItem(Object state)
        {
            LogItem logItem = state as LogItem;

            if (logItem != null)
            {
                try
                {
                    switch (logItem.Level)
                    {
                        case LogLevel.Debug:
                            Logger.Debug(logItem.Message);
                            break;
                        case LogLevel.Error:
                            Logger.Error(logItem.Message);
                            break;
                        case LogLevel.Fatal:
                            Logger.Fatal(logItem.Message);
                            break;
                        case LogLevel.Info:
                            Logger.Info(logItem.Message);
                            break;
                        case LogLevel.Warn:
                            Logger.Warn(logItem.Message);
                            break;
                    }
                }
                catch (Exception)
                {
                    // do not re-throw this exception
                }
            }
        }
    }
}
