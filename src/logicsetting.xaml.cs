/*
 * Lets the user edit a one-character logic code and a comment held in the Logic and Comment
 * properties, which the caller sets before the window loads and reads after it closes. On load,
 * the first character of Logic goes into the visible logic box, with a blank or "0" shown as
 * empty, and the remaining characters go into logicValue2 untouched. Enter or Tab only move focus.
 * Validation runs only when OK is clicked, Check_Logic before Check_Comment, and the properties
 * are written and the window closed only if both pass. A failed check shows a message, refocuses
 * the bad box and leaves the window open.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Text.RegularExpressions;

namespace SF_C20
{
    /// <summary>
    /// LogicSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class LogicSetting : Window
    {
        public LogicSetting()
        {
            InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// ロジック
        /// </summary>
        public string Logic
        {
            // Must hold at least one character before the window loads, since Window_Loaded takes
            // Substring(0, 1) of it; after a successful OK it holds the edited first character
            // plus the untouched rest.
            set;
            get;
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            // Shown in the comment box on load and overwritten with the box's text only when OK
            // passes both checks.
            set;
            get;
        }

        #endregion

        #region イベント
        /// <summary>
        /// OKボタンをクリックしたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Check_Logic can change logicValue1.Text (empty becomes " "), so it must run before
            // the text is read below.
            if (!Check_Logic())
            {
                return;
            }

            if (!Check_Comment())
            {
                return;
            }

            // The combined value is the one character (a space when left empty, since Check_Logic
            // replaces empty with " ") followed by logicValue2, the collapsed box that holds the
            // rest of the Logic loaded in Window_Loaded.
            Logic = logicValue1.Text + logicValue2.Text;
            Comment = comment.Text;

            // Either failed check returns before this point, so the properties keep their loaded
            // values unless a later OK succeeds.
            this.Close();
        }

        /// <summary>
        /// ウインドウをロードしたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ロジック
            // 空、または""のとき
            if (string.IsNullOrEmpty(Logic.Substring(0, 1)) ||
                string.IsNullOrWhiteSpace(Logic.Substring(0, 1)))
            {
                logicValue1.Text = null;
            }
            else
            {
                // Only a non-blank first character reaches here, and "0" is treated like blank:
                // for Logic "0XYZ" the box starts empty and an untouched OK saves " XYZ", while
                // "bXYZ" shows "b".
                string val = Logic.Substring(0, 1);

                // ロジックが"0"のとき、
                if (val == "0")
                {
                    logicValue1.Text = null;
                }
                else
                {
                    logicValue1.Text = val;
                }
            }

            // The rest of Logic stays in the hidden box, so OK stores it back whole.
            logicValue2.Text = Logic.Substring(1);

            // コメント
            comment.Text = Comment;

            # region フォーカス設定
            logicValue1.Focus();
            # endregion フォーカス設定
        }

        /// <summary>
        /// ロジックのTextBoxでキーが押下されたときの
        /// イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void logicValue1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enterキーが押下された場合、
            // Tabキーが押下された場合、
            if (e.Key == Key.Enter ||
                e.Key == Key.Tab)
            {
                // チェックを行わず、コメント入力TextBoxへフォーカスを移動(仕様変更のため)
                comment.Focus();
            }
        }

        /// <summary>
        /// コメントのTextBoxでキーが押下されたときの
        /// イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comment_KeyDown(object sender, KeyEventArgs e)
        {
            // Enterキーが押下された場合、
            // Tabキーが押下された場合、
            if (e.Key == Key.Enter ||
                e.Key == Key.Tab)
            {
                // okボタンへフォーカスを移動
                okButton.Focus();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ■ロジック入力欄の入力チェック
        /// </summary>
        /// <returns></returns>
        bool Check_Logic()
        {
            if (string.IsNullOrEmpty(logicValue1.Text))
            {
                // Empty input is accepted and stored as a single space, so the combined Logic
                // still has a character in the first position and the rest keeps its offset.
                logicValue1.Text = " ";
                return true;
            }

            // 全角のとき
            if (Encoding.GetEncoding("Shift_JIS").GetByteCount(logicValue1.Text) != logicValue1.Text.Length)
            {
                // In Shift_JIS, half-width characters take one byte and full-width ones two, so a
                // byte count different from the character count means at least one full-width
                // character was typed.
                MessageBox.Show(Properties.Resources.LS_MsgError_LogicCheck);
                logicValue1.Focus();

                return false;
            }

            // 空(スペース)のとき
            if (string.IsNullOrWhiteSpace(logicValue1.Text))
            {
                // Blank text such as half-width spaces is accepted as is; a full-width space was
                // already rejected by the byte check above.
                return true;
            }

            // 半角英字でないとき
            if (!Regex.IsMatch(logicValue1.Text, @"^[a-jA-J]+$"))
            {
                // Only the letters a to j in either case pass here.
                MessageBox.Show(Properties.Resources.LS_MsgError_LogicCheck);
                logicValue1.Focus();
                return false;
            }

            // eのとき[SFCE, SFC20のみ]
            foreach (char cha in logicValue1.Text)
            {
                if (cha == 'E' || cha == 'e')
                {
                    // Together with the regex above, this leaves a-d and f-j as the accepted
                    // letters.
                    MessageBox.Show(Properties.Resources.LS_MsgError_LogicE);
                    logicValue1.Focus();
                    return false;
                }
            }

            // 半角文字数であること
            if (logicValue1.Text.Length > logicValue1.MaxLength)
            {
                // Compared against the box's own MaxLength, so the limit comes from wherever that
                // box is defined.
                MessageBox.Show(Properties.Resources.LS_MsgError_LogicLength);
                logicValue1.Focus();
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// ■コメント入力欄の入力チェック
        /// </summary>
        /// <returns></returns>
        bool Check_Comment()
        {
            // 空のとき
            if (string.IsNullOrEmpty(comment.Text))
            {
                // An empty comment is accepted and saved as empty.
                return true;
            }

            // 全角文字を確認
            if (Encoding.GetEncoding("Shift_JIS").GetByteCount(comment.Text) != comment.Text.Length)
            {
                // Same byte check as in Check_Logic; half-width katakana are single bytes in
                // Shift_JIS and pass it, while full-width kana and kanji do not.
                MessageBox.Show(Properties.Resources.LS_MsgError_CommentCheck);
                comment.Focus();
                return false;
            }

            // 半角英数字カタカナでないとき
            if (!Regex.Match(comment.Text, @"^[a-zA-Z0-9ｦ-ﾟ]+$").Success)
            {
                // Accepts only half-width letters, digits and the half-width katakana range ｦ to
                // ﾟ, so spaces and punctuation are rejected.
                MessageBox.Show(Properties.Resources.LS_MsgError_CommentCheck);
                comment.Focus();
                return false;
            }

            // 半角文字数であること
            if (comment.Text.Length > comment.MaxLength)
            {
                // The length limit comes from the comment box's MaxLength; this is the last check
                // before the comment is accepted.
                MessageBox.Show(Properties.Resources.LS_MsgError_CommentLength);
                comment.Focus();
                return false;
            }

            return true;
        }
        #endregion
    }
}
