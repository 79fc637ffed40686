// Stand-in for the maker's framework (Hand.Fendevio.Lambda): messages, exceptions and settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Hand.Fendevio.Lambda
{
    public class LambdaException : Exception
    {
        public LambdaException(string message_) : base(message_) { }
        public LambdaException(string message_, Exception inner_) : base(message_, inner_) { }

        /// <summary>The message and those of every inner exception, with the stack traces.</summary>
        public string GetExceptionDetailString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (Exception e = this; e != null; e = e.InnerException)
            {
                sb.AppendLine(e.GetType().FullName + ": " + e.Message);
                if (e.StackTrace != null) sb.AppendLine(e.StackTrace);
            }
            return sb.ToString();
        }
    }

    /// <summary>The user cancelled; nothing was written.</summary>
    public class LambdaCancelException : LambdaException
    {
        public LambdaCancelException(string message_) : base(message_) { }
    }

    /// <summary>
    /// Shows messages from a catalog (id → title, text with {0}… for the arguments, buttons) and
    /// returns the message id followed by the answer ("M64OK", "SHOHI004Cancel").
    /// </summary>
    public class MessageManager
    {
        private class Message
        {
            public string Title, Text;
            public MessageBoxButtons Buttons;
            public MessageBoxIcon Icon;
        }

        private readonly Dictionary<string, Message> catalog = new Dictionary<string, Message>();

        /// <summary>How a message is put before the user; a test may answer in its place.</summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Show =
            (text_, title_, buttons_, icon_) => MessageBox.Show(text_, title_, buttons_, icon_);

        public MessageManager()
        {
            Add("M64", "エラー《印刷》", "印刷できません。\n{0}", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void Add(string id_, string title_, string text_, MessageBoxButtons buttons_, MessageBoxIcon icon_)
        {
            catalog[id_] = new Message { Title = title_, Text = text_, Buttons = buttons_, Icon = icon_ };
        }

        public string MessageShow(string id_, params string[] args_)
        {
            Message m;
            if (!catalog.TryGetValue(id_, out m)) throw new LambdaException("メッセージ " + id_ + " がありません");
            return id_ + Show(string.Format(m.Text, args_ ?? new string[0]), m.Title, m.Buttons, m.Icon).ToString();
        }

        public static void SimpleMessageShow(string title_, string message_, string detail_, string code_)
        {
            Show(message_ + Environment.NewLine + Environment.NewLine + detail_ + Environment.NewLine + code_,
                title_, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>The progress dialog of a conversion; shows a message from within it.</summary>
    public class ProgressDialog2
    {
        public string MessageShow(MessageManager messageManager_, string id_, params string[] args_)
        {
            return messageManager_.MessageShow(id_, args_);
        }
    }

    /// <summary>The common settings file that the post-install tool creates (魔法陣/CommonConfig.setting).</summary>
    public class ConfigManager
    {
        public class CommonSetting
        {
            public bool IsDebugMode { get; set; }
        }

        private static ConfigManager instance;

        public CommonSetting Setting { get; private set; }

        public static string SettingPath
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "魔法陣"), "CommonConfig.setting");
            }
        }

        public static ConfigManager GetInstance()
        {
            if (instance == null) instance = new ConfigManager();
            return instance;
        }

        /// <summary>Reads &lt;Setting&gt;&lt;IsDebugMode&gt;true&lt;/IsDebugMode&gt;&lt;/Setting&gt;; an empty or missing file gives the defaults.</summary>
        private ConfigManager()
        {
            Setting = new CommonSetting();
            FileInfo fi = new FileInfo(SettingPath);
            if (!fi.Exists || fi.Length == 0) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(fi.FullName);
            XmlNode n = doc.SelectSingleNode("/Setting/IsDebugMode");
            Setting.IsDebugMode = n != null && n.InnerText.Trim().ToLowerInvariant() == "true";
        }
    }
}
