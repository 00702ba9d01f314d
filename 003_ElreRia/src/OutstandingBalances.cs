/*
 * Holds one overdue balance's details as public strings and, as an IPrintable, writes them into a
 * PrintElement: _MembersName as a header, then five caption and value lines, then a blank line.
 */
namespace ElreRia
{
    class OutstandingBalances : IPrintable
    {
        public string _MembersName;
        public string _BalanceDue;
        public string _PaymentMethod;
        public string _Description;
        public string _PhoneNumber;
        public string _DaysLate;

        public OutstandingBalances()
        {

        }

        public void Print(PrintElement element)
        {
            element.AddHeader(_MembersName);

            element.AddData("Balance Due:", _BalanceDue);
            element.AddData("Payment Method: ", _PaymentMethod);
            element.AddData("Description: ", _Description);
            element.AddData("Phone Number: ", _PhoneNumber);
            element.AddData("Days Late: ", _DaysLate);
            element.AddBlankLine();
        }
    }
}
