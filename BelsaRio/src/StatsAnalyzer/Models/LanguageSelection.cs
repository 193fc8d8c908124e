/*
 * Lists the three selectable language names and maps a chosen name to a culture string, falling
 * back to US English for any name other than Swedish or Norwegian.
 */
using System;
using System.Collections.Generic;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;


using BelsaRio.Models;
using System.Xml.Serialization;
using BelsaRio.Models.Configuration;

namespace BelsaRio.StatsAnalyzer.Models
{
    public class LanguageSelection
    {
        private List<string> _languageOptions; 
        
        public List<string> LanguageOptions
        {
            get { return _languageOptions; }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "English", "swedish" or any unknown name
        /// all yield "en-US". A null argument throws because Equals is called on it.
        /// </summary>
        public string GetCultureString(string languageOption)
        {
            var selectedLanguage = "en-US";

            if (languageOption.Equals("Swedish"))
            {
                selectedLanguage = "sv";
            }
            else if (languageOption.Equals("Norwegian"))
            {
                selectedLanguage = "no";
            }

            return selectedLanguage;
        }

        public LanguageSelection()
        {
            _languageOptions = new List<string> { "English", "Swedish", "Norwegian" };
        }
    }

}
