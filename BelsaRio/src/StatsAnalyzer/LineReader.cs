/*
 * Reads text lines from a binary stream by pulling decoded characters two at a time through
 * BinaryReader.Read and ending a line at a carriage return. Characters collect in a 1024-char
 * buffer that moves into a StringBuilder each time it fills.
 */
using System;
using System.IO;
using System.Text;

namespace BelsaRio.StatsAnalyzer
{
    public class LineReader : BinaryReader
    {
        /// <summary>
        /// Sized by the 1024 constant, not by the constructor's bufferSize argument.
        /// </summary>
        private char[] _LineBuffer = new char[bufferSize];
        private Encoding _encoding;
        private Decoder _decoder;
        private const int bufferSize = 1024;

        /// <summary>
        /// BinaryReader uses this encoding to decode the characters that Read and ReadChar return.
        /// </summary>
        public LineReader(Stream stream, int bufferSize, Encoding encoding) : base(stream, encoding)
        {
            _encoding = encoding;
            _decoder = encoding.GetDecoder();
        }

        public LineReader(Stream stream) : base(stream)
        { }

        public string ReadLine()
        {
            int bufferPosition = 0;
            char[] singleChar = new char[2];
            StringBuilder sbLine = null;
            bool endLine = false;
            int charsRead;

            // Each pass takes up to two characters; charsRead is 1 only when the stream ends after
            // one more character.
            while ((charsRead = Read(singleChar, 0, 2)) > 0)
            {
                // For "a\r\nb" the first pair is 'a','\r': 'a' is kept, ReadChar consumes the '\n'
                // and "a" is returned.
                if ( singleChar[1] == '\r')
                {
                    _LineBuffer[bufferPosition++] = ( singleChar[0] );
                    ReadChar();
                    endLine = true;
                }
                else if (singleChar[0] == '\r')
                {
                    // A pair starting with '\r' ends the line, and its second character is not
                    // stored.
                    endLine = true;
                }
                else
                {
                    _LineBuffer[bufferPosition] = singleChar[0];
                    if (charsRead > 1)
                    {
                        _LineBuffer[bufferPosition+1] = singleChar[1];
                    }
                    bufferPosition += charsRead;

                    // A full buffer moves into sbLine and writing restarts at zero, so longer
                    // lines are built in 1024-char pieces.
                    if (bufferPosition >= bufferSize)
                    {
                        if (sbLine == null)
                        {
                            sbLine = new StringBuilder(bufferSize + 80);
                        }
                        sbLine.Append(_LineBuffer, 0, bufferSize);
                        bufferPosition = 0;
                    }
                }

                if (endLine)
                {
                    if (sbLine == null)
                    {
                        if (bufferPosition > 0)
                        {
                            return new string(_LineBuffer, 0, bufferPosition);
                        }
                        return String.Empty;
                    }
                    else
                    {
                        if (bufferPosition > 0)
                        {
                            sbLine.Append(_LineBuffer, 0, bufferPosition);
                        }
                        return sbLine.ToString();
                    }
                }            
            }

            // The stream ended with no carriage return, so the collected text is returned as the
            // last line.
            if (sbLine != null)
            {
                if (bufferPosition > 0)
                {
                    sbLine.Append(_LineBuffer, 0, bufferPosition);
                }
                return sbLine.ToString();
            }
            
            if (bufferPosition > 0)
            {
                return new string(_LineBuffer, 0, bufferPosition);
            }

            // Null only when no characters were read at all.
            return null;
        }
    }
}
