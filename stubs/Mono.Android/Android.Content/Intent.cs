// Stand-in for Android.Content.Intent (Mono.Android): an action, a MIME type and string extras; a chooser wraps the
// intent the user picks an app for.
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent()
        {
        }

        public string Action { get; private set; }
        public string Type { get; private set; }
        internal Intent Target { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out string value) ? value : null;

        /// <summary>
        /// The target is kept in Target, not as an extra; Android's CreateChooser stores it under
        /// android.intent.extra.INTENT, where this stub never puts it.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) =>
            new Intent { Action = ActionChooser, Target = target }.PutExtra("android.intent.extra.TITLE", title);

        public override string ToString() => "Intent { act=" + Action + (Type == null ? "" : " typ=" + Type) + " }";
    }
}
