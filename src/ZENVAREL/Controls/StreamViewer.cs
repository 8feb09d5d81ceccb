/*
 * Keeps a list of timed, directed text lines and mirrors them in a text box. Under the list lock,
 * Add splits incoming text into lines at each line feed and appends the same characters that
 * GetText would render to a pending buffer. A UI timer calls UpdateView, which either appends that
 * buffer to the text box or, after an option change or Clear, replaces the whole text with
 * GetText. The clipboard methods copy either the rendered text or the raw lines of one direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Controls.Stream.SerialData;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Shows received and sent text as lines, each with the time it began. The lines are kept here, so
    /// AppendText/AppendLine may be called from any thread; a timer brings the display up to date.
    /// </summary>
    public partial class StreamViewer : UserControl
    {
        private const string c_strNewLine = "\r\n";
        private const string c_strEOLMarker = "\u00b6";
        /// <summary>
        /// Indexed by the TimeResolution value: Minutes (0) picks HH:mm, Seconds (1) picks
        /// HH:mm:ss, and so on up to ThousandthsOfSeconds (4) with three fraction digits.
        /// </summary>
        private static readonly string[] c_astrTimeFormats = { "HH:mm", "HH:mm:ss", "HH:mm:ss.f", "HH:mm:ss.ff", "HH:mm:ss.fff" };

        /// <summary>
        /// One line: Time is when the line was started, and Ended is set by a line feed or by
        /// AppendLine; an ended line never takes more text.
        /// </summary>
        private class Line
        {
            public DateTime Time;
            public DataDirection Direction;
            public StringBuilder Text = new StringBuilder();
            public bool Ended;
        }

        public struct TextSelection
        {
            public int Start;
            public int Length;
            public bool IsEmpty => Length == 0;
        }

        // All members below are guarded by locking m_Lines.
        private readonly List<Line> m_Lines = new List<Line>();
        /// <summary>
        /// While m_bRebuild is false, the text box's text followed by this buffer equals GetText().
        /// </summary>
        private readonly StringBuilder m_sbPending = new StringBuilder(); // text added since the display was updated
        /// <summary>
        /// Set when the rendering of every line may change, so the next UpdateView replaces the
        /// text box text instead of appending to it.
        /// </summary>
        private bool m_bRebuild;
        private bool m_bShowLineTime;
        private bool m_bShowLineDate;
        private bool m_bDrawEOLMarkers;
        private TimeResolution m_TimeResolution = TimeResolution.Seconds;

        private bool m_bAutoScroll = true;

        public event EventHandler ShowLineTimeChanged;
        public event EventHandler ShowLineDateChanged;
        public event EventHandler DrawEndOfLineMarkersChanged;
        public event EventHandler AutoScrollToNewestDataChanged;

        public StreamViewer()
        {
            InitializeComponent();
        }

        #region Properties
        public bool ShowLineTime
        {
            get { return m_bShowLineTime; }
            set
            {
                // The event is raised only on a real change, after SetOption has released the
                // lock.
                if (SetOption(ref m_bShowLineTime, value))
                    ShowLineTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowLineDate
        {
            get { return m_bShowLineDate; }
            set
            {
                if (SetOption(ref m_bShowLineDate, value))
                    ShowLineDateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool DrawEOLMarkers
        {
            get { return m_bDrawEOLMarkers; }
            set
            {
                if (SetOption(ref m_bDrawEOLMarkers, value))
                    DrawEndOfLineMarkersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TimeResolution TimeResolution
        {
            get { return m_TimeResolution; }
            set
            {
                // Unlike the boolean options, this always forces a rebuild and raises no event,
                // even when the value is unchanged.
                lock (m_Lines)
                {
                    m_TimeResolution = value;
                    m_bRebuild = true;
                }
            }
        }

        public bool AutoScrollToNewestData
        {
            get { return m_bAutoScroll; }
            set
            {
                if (m_bAutoScroll != value)
                {
                    m_bAutoScroll = value;
                    // Turning auto-scroll on jumps to the end at once, rather than waiting for new
                    // data.
                    if (value)
                        ScrollToEnd();
                    AutoScrollToNewestDataChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool WordWrap
        {
            get { return txtView.WordWrap; }
            set { txtView.WordWrap = value; }
        }

        /// <summary>
        /// Size of the text [points].
        /// </summary>
        public float FontSize
        {
            get { return txtView.Font.SizeInPoints; }
            set { txtView.Font = new Font(txtView.Font.FontFamily, value); }
        }

        public TextSelection Selection => new TextSelection { Start = txtView.SelectionStart, Length = txtView.SelectionLength };

        /// <summary>
        /// Returns true only when the value changed; a change forces a rebuild, since every line's
        /// prefix or marker may differ.
        /// </summary>
        private bool SetOption(ref bool bOption, bool bValue)
        {
            lock (m_Lines)
            {
                if (bOption == bValue)
                    return false;
                bOption = bValue;
                m_bRebuild = true;
                return true;
            }
        }
        #endregion

        #region Adding text
        /// <summary>
        /// Adds text to the current line when it has the same direction and has not ended. "\n" ends a line; "\r" is dropped.
        /// </summary>
        public void AppendText(string strText, DataDirection Direction)
        {
            Add(strText, Direction, false);
        }

        /// <summary>
        /// Adds the text as a whole line.
        /// </summary>
        public void AppendLine(string strText, DataDirection Direction)
        {
            Add(strText, Direction, true);
        }

        public void Clear()
        {
            lock (m_Lines)
            {
                m_Lines.Clear();
                m_sbPending.Clear();
                m_bRebuild = true;
            }
        }

        private void Add(string strText, DataDirection Direction, bool bWholeLine)
        {
            lock (m_Lines)
            {
                // A whole line never continues the last line, even an unended one of the same
                // direction.
                Line Current = bWholeLine ? null : m_Lines.LastOrDefault();
                foreach (char c in strText)
                {
                    // Carriage returns are dropped, so CR LF and a bare LF both end a line exactly
                    // once.
                    if (c == '\r')
                        continue;

                    // Example: if the last line is Received "x" and unended, AppendText of "ab", a
                    // line feed and "cd" as Received gives "xab" ended and "cd" open. A following
                    // AppendText("e", Sent) then starts a new line, although "cd" has not ended.
                    if (Current == null || Current.Ended || Current.Direction != Direction)
                        Current = StartLine(Direction);

                    // A line feed arriving when the current line is already ended first starts a
                    // new line, so two line feeds in a row leave an empty ended line.
                    if (c == '\n')
                    {
                        EndLine(Current);
                    }
                    else
                    {
                        Current.Text.Append(c);
                        m_sbPending.Append(c);
                    }
                }

                // Empty text still gives one empty ended line, and text that already ends in a
                // line feed isn't ended twice, so "hi" plus a line feed gives one line.
                if (bWholeLine)
                {
                    if (Current == null)
                        Current = StartLine(Direction);
                    if (!Current.Ended)
                        EndLine(Current);
                }
            }
        }

        // The pending text grows exactly as GetText() would: lines joined by new lines, each one Render(line).
        private Line StartLine(DataDirection Direction)
        {
            // The prefix is rendered with the options in force now; a later option change is
            // covered by the rebuild flag.
            Line NewLine = new Line { Time = DateTime.Now, Direction = Direction };
            // The separator goes before every line except the first, matching string.Join in
            // GetText.
            if (m_Lines.Count > 0)
                m_sbPending.Append(c_strNewLine);
            m_Lines.Add(NewLine);
            m_sbPending.Append(Prefix(NewLine.Time));
            return NewLine;
        }

        private void EndLine(Line Current)
        {
            Current.Ended = true;
            // Matches Render, which adds the marker only to ended lines, and only while markers
            // are on.
            if (m_bDrawEOLMarkers)
                m_sbPending.Append(c_strEOLMarker);
        }
        #endregion

        #region Display
        /// <summary>
        /// The whole text as displayed.
        /// </summary>
        public string GetText()
        {
            lock (m_Lines)
            {
                return string.Join(c_strNewLine, m_Lines.Select(Render));
            }
        }

        private string Prefix(DateTime Time)
        {
            // Gives the date, the time, both joined by a space, or nothing. For example, Seconds
            // without a date renders 09:05:07.123 as "09:05:07 ", where the trailing space
            // separates the prefix from the text.
            string strFormat = m_bShowLineDate ? "yyyy-MM-dd" : "";
            if (m_bShowLineTime)
                strFormat += (strFormat.Length > 0 ? " " : "") + c_astrTimeFormats[(int)m_TimeResolution];
            return strFormat.Length > 0 ? Time.ToString(strFormat, CultureInfo.InvariantCulture) + " " : "";
        }

        private string Render(Line l)
        {
            return Prefix(l.Time) + l.Text + (l.Ended && m_bDrawEOLMarkers ? c_strEOLMarker : "");
        }

        private void UpdateView()
        {
            string strText;
            bool bRebuild;
            // Pending text is taken and cleared under the lock, then the text box is changed
            // outside it, so threads adding text wait only for the copy.
            lock (m_Lines)
            {
                bRebuild = m_bRebuild;
                strText = bRebuild ? GetText() : m_sbPending.ToString();
                m_sbPending.Clear();
                m_bRebuild = false;
            }

            if (bRebuild || strText.Length > 0)
            {
                // Saved so that, without auto-scroll, the user's selection survives an append;
                // after a rebuild these offsets refer to the new text.
                int nStart = txtView.SelectionStart;
                int nLength = txtView.SelectionLength;
                if (bRebuild)
                    txtView.Text = strText;
                else
                    txtView.AppendText(strText);

                if (m_bAutoScroll)
                    ScrollToEnd();
                else
                    txtView.Select(nStart, nLength);
            }
        }

        private void ScrollToEnd()
        {
            txtView.Select(txtView.TextLength, 0);
            txtView.ScrollToCaret();
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            UpdateView();
        }
        #endregion

        #region Clipboard
        public void CopyAllToClipboard()
        {
            SetClipboard(GetText());
        }

        public void CopySelectionToClipboard()
        {
            UpdateView();
            SetClipboard(txtView.SelectedText);
        }

        /// <summary>
        /// Copies the lines of one direction (Sent includes Outgoing), each after its time in strTimestampFormat when given.
        /// </summary>
        public void CopyAllToClipboard(DataDirection Direction, string strTimestampFormat)
        {
            lock (m_Lines)
            {
                // Lines come straight from the list, without display prefix or markers, so text
                // that is still pending for the view is included.
                SetClipboard(Format(m_Lines, Direction, strTimestampFormat));
            }
        }

        /// <summary>
        /// As CopyAllToClipboard(Direction, strTimestampFormat) for the lines the selection touches.
        /// </summary>
        public void CopySelectionToClipboard(DataDirection Direction, string strTimestampFormat)
        {
            // The update makes the text box match m_Lines, whose rendered lengths SelectedLines
            // adds up against the selection offsets.
            UpdateView();
            lock (m_Lines)
            {
                SetClipboard(Format(SelectedLines(), Direction, strTimestampFormat));
            }
        }

        /// <summary>
        /// Maps the selection onto lines by adding up rendered lengths plus two for each CR LF
        /// separator; it reads the text box and is enumerated lazily, inside the caller's lock.
        /// </summary>
        private IEnumerable<Line> SelectedLines()
        {
            int nStart = txtView.SelectionStart;
            int nEnd = nStart + txtView.SelectionLength;
            int nPosition = 0;
            foreach (Line l in m_Lines)
            {
                if (nPosition >= nEnd)
                    yield break;

                int nLineEnd = nPosition + Render(l).Length;
                // A line counts when its end reaches the selection start. Example: lines "ab" and
                // "cde" occupy 0-2 and 4-7, so a selection of length 4 from 1 yields both, a caret
                // at 2 yields the first, and a caret at 3 yields none.
                if (nLineEnd >= nStart)
                    yield return l;
                nPosition = nLineEnd + c_strNewLine.Length;
            }
        }

        private static string Format(IEnumerable<Line> Lines, DataDirection Direction, string strTimestampFormat)
        {
            StringBuilder sbText = new StringBuilder();
            foreach (Line l in Lines)
            {
                // Outgoing lines are copied along with Sent, but asking for Outgoing copies only
                // Outgoing lines.
                if (l.Direction == Direction || (Direction == DataDirection.Sent && l.Direction == DataDirection.Outgoing))
                {
                    // Uses the invariant culture, so an invalid format throws FormatException to
                    // the caller; every copied line ends with CR LF, the last one included.
                    if (!string.IsNullOrEmpty(strTimestampFormat))
                        sbText.Append(l.Time.ToString(strTimestampFormat, CultureInfo.InvariantCulture)).Append(' ');
                    sbText.Append(l.Text).Append(c_strNewLine);
                }
            }
            return sbText.ToString();
        }

        private static void SetClipboard(string strText)
        {
            // Clipboard.SetText rejects an empty string, so an empty result leaves the clipboard
            // unchanged.
            if (strText.Length > 0)
                Clipboard.SetText(strText);
        }
        #endregion
    }
}
