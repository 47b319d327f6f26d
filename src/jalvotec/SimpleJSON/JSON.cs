/*
 * Parses JSON by recursive descent over one cursor passed by ref. ParseValue picks a branch from
 * the next character, ParseString reads quoted text with its escapes, and Take and SkipSpace step
 * over white space and punctuation. An object becomes a keyed JSONNode, an array is checked and
 * returned as a node with empty Value, true, false and numbers keep their raw text, and JSON null
 * yields null. Each error is a FormatException naming the position where reading stopped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace jalvotec.SimpleJSON
{
    /// <summary>
    /// Reads JSON text into JSONNode values; JSON null becomes null. Malformed text throws
    /// FormatException.
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// Anchored, so the whole token must match: "-1.5e3" and "0" pass, while "01", "+1" and
        /// ".5" fail.
        /// </summary>
        private static readonly Regex number = new Regex(@"^-?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?$");

        public static JSONNode Parse(string aJSON)
        {
            int pos = 0;
            JSONNode node = ParseValue(aJSON, ref pos);
            SkipSpace(aJSON, ref pos);
            // Rejects text after the value, so "{\"a\":1} tail" fails at the position of the t.
            if (pos < aJSON.Length)
            {
                throw Error(pos);
            }
            return node;
        }

        private static JSONNode ParseValue(string text, ref int pos)
        {
            if (Take(text, ref pos, '{'))
            {
                Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();
                if (!Take(text, ref pos, '}'))
                {
                    do
                    {
                        SkipSpace(text, ref pos);
                        // ParseString does not skip white space itself, and a key must be quoted,
                        // so "{,}" and a trailing comma before } both throw here.
                        string key = ParseString(text, ref pos);
                        if (!Take(text, ref pos, ':'))
                        {
                            throw Error(pos);
                        }
                        // With a duplicate key the later value replaces the earlier one.
                        members[key] = ParseValue(text, ref pos);
                    } while (Take(text, ref pos, ','));
                    if (!Take(text, ref pos, '}'))
                    {
                        throw Error(pos);
                    }
                }
                return new JSONNode(members);
            }
            if (Take(text, ref pos, '['))
            {
                // Nothing reads the items of an array, so they are checked and not kept.
                if (!Take(text, ref pos, ']'))
                {
                    do
                    {
                        // An empty slot such as "[1,]" yields an empty token and throws.
                        ParseValue(text, ref pos);
                    } while (Take(text, ref pos, ','));
                    if (!Take(text, ref pos, ']'))
                    {
                        throw Error(pos);
                    }
                }
                // The node has no members, so every key lookup on an array gives null.
                return new JSONNode("");
            }
            // The two failed Take calls have already skipped leading white space, so pos is at the
            // value's first character.
            if (pos < text.Length && text[pos] == '"')
            {
                return new JSONNode(ParseString(text, ref pos));
            }
            int start = pos;
            // Greedy scan: "-1.5e3" is read whole, while a misplaced "}" yields an empty token
            // that the checks below reject at start.
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || "+-.".IndexOf(text[pos]) >= 0))
            {
                pos++;
            }
            string token = text.Substring(start, pos - start);
            if (token == "null")
            {
                return null;
            }
            // Booleans and numbers are kept as their text and are not converted.
            if (token == "true" || token == "false" || number.IsMatch(token))
            {
                return new JSONNode(token);
            }
            throw Error(start);
        }

        private static string ParseString(string text, ref int pos)
        {
            if (pos >= text.Length || text[pos] != '"')
            {
                throw Error(pos);
            }
            StringBuilder result = new StringBuilder();
            pos++;
            // An escaped quote is consumed in the escape branch, so only an unescaped quote ends
            // the loop.
            while (pos < text.Length && text[pos] != '"')
            {
                char c = text[pos++];
                // A backslash at the very end is appended as it is; the loop then stops and the
                // unterminated check below throws.
                if (c == '\\' && pos < text.Length)
                {
                    c = text[pos++];
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'u':
                            int code;
                            if (pos + 4 > text.Length || !int.TryParse(text.Substring(pos, 4), NumberStyles.AllowHexSpecifier,
                                CultureInfo.InvariantCulture, out code))
                            {
                                throw Error(pos);
                            }
                            c = (char)code;
                            pos += 4;
                            break;
                        case '"': case '\\': case '/': break;
                        // pos - 1 points at the unknown escape letter, such as the q in "\q".
                        default: throw Error(pos - 1);
                    }
                }
                result.Append(c);
            }
            // Reaching the end without a closing quote means the string was never closed.
            if (pos >= text.Length)
            {
                throw Error(pos);
            }
            pos++;
            return result.ToString();
        }

        /// <summary>
        /// Skips white space, then steps over c when it comes next.
        /// </summary>
        private static bool Take(string text, ref int pos, char c)
        {
            SkipSpace(text, ref pos);
            if (pos < text.Length && text[pos] == c)
            {
                pos++;
                return true;
            }
            return false;
        }

        private static void SkipSpace(string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        private static FormatException Error(int pos)
        {
            return new FormatException("JSON Parse: unexpected text at " + pos);
        }
    }
}
