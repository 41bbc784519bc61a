using System;
using System.Windows.Forms;

namespace WebBrowserPlus
{
    /// <summary>
    /// Builds a '+'-joined search string and/or one unit conversion from the values passed in.
    /// </summary>
    class ETwork
    {


        string _SearchWord;
        double _ConvertedNumber;
        //PASSING STRING OF VALUES
        /// <summary>
        /// PREPARES THE SEARCH WORDS AND/OR THE CONVERTED NUMBER
        /// </summary>
        /// <param name="PassingSearchWords"> STRING OF WORDS USED FOR SEARCH</param>
        /// <param name="SelectedRadioButton">NUMBER OF THE CONVERSION BUTTON CLICKED</param>
        /// <param name="PassingConversionNumber">double of number to be converted</param>
        public ETwork(string PassingSearchWords, int SelectedRadioButton, double PassingConversionNumber)
        {
            // An empty string skips splitting, so WebSearchWord stays null.
            if (PassingSearchWords != "")//only one string is passed through at a time either 'one word' or 'none' not both at the same time.
                SepSearchWord(PassingSearchWords);
            // 0 means no conversion was chosen. ConvertedNumber then stays 0, as it also does for
            // any value outside 1–6.
            if(SelectedRadioButton!=0)
                FindOutConversion(SelectedRadioButton, PassingConversionNumber);
        }



        /// <summary>
        /// RETURNS THE SEARCH WORDS CONNECTED WITH '+'
        /// </summary>
        public string WebSearchWord
        {
            get
            {
                return _SearchWord;
            }
        }

        /// <summary>
        /// RETURNS VARIABLE CALUCATED IN FUNCTION BELOW
        /// </summary>
        /// <returns>PASSES THE CALCULATED NUMBER BACK</returns>
        public double ConvertedNumber
        {
            get
            {
                return _ConvertedNumber;
            }
        }

        /// <summary>
        /// CONVERTS THE NUMBER USING THE PROPER STANDARD CALCUATION
        /// </summary>
        /// <param name="XSelection">int (which button is checked)</param>
        /// <param name="ConversionNumber">double (Number to convert)</param>
        private void FindOutConversion(int XSelection, double ConversionNumber)
        {
            double ConvertedNumber = 0;
            
            switch (XSelection)
            {                
                case 1://Miles to Kilometers
                    ConvertedNumber = ConversionNumber * 1.609344;//1 mile = 1.609 km or 1km = .621 miles
                    break;
                case 2://Kilometers to Miles
                    // The .621 factor is rounded, so converting back and forth does not return the
                    // exact start value. 10 miles gives 16.09344 km, and that gives 9.994 miles.
                    ConvertedNumber = (ConversionNumber * .621);
                    break;
                case 3://Fahrenheit to Celcius
                    // 5.0/9.0 keeps double division; 5/9 would be integer 0. Example: 100 °F gives
                    // 37.78 °C.
                    ConvertedNumber = (5.0 / 9.0) * (ConversionNumber - 32);
                    break;
                case 4://Celcius to Fahrenheit
                    // Example: 37 °C gives 98.6 °F.
                    ConvertedNumber = (9.0 / 5.0) * ConversionNumber + 32;
                    break;
                case 5://Pounds to Kilograms
                    ConvertedNumber = ConversionNumber * .4535;
                    break;
                case 6://Kilograms to Pounds
                    ConvertedNumber = ConversionNumber * 2.2046;
                    break;
            }
            _ConvertedNumber = ConvertedNumber;
        }

        /// <summary>
        /// SEPERATES WORD STRING INTO EACH WORD AND COMBINES THEM BACK INTO A STRING USING '+' TO CONNECT THEM
        /// </summary>
        private void SepSearchWord(string WorkOnThis)
        {//SEPERATING WORDS ENTERED INTO SEARCH DIALOG
            // Splitting on single spaces turns runs of spaces into empty entries, which are
            // dropped below. Tabs are not split on. Example: "  cheap   flights " becomes
            // "cheap+flights".
            string[] SplitString = WorkOnThis.Split(' ');
            foreach (string x in SplitString)
            {
                if (x.Trim() != "")
                    _SearchWord = _SearchWord + x + "+";
            }
            // If every piece was blank, nothing was appended and the value stays null. Otherwise
            // the trailing '+' is removed.
            if (_SearchWord != null)
                _SearchWord = _SearchWord.Substring(0, _SearchWord.Length - 1);
        }
    }
}
