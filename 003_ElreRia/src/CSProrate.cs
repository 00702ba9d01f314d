/*
 * Computes a prorated first payment and a first billing date from today's date and a billing day
 * of the month. The billing day comes from CSGlobals.DefaultBillingDOM, with 1 as the fallback in
 * proration and CSBilling.GetBillingDOM as the fallback for the date. Month lengths are instance
 * fields shared by all three methods. CalculateProRatedAmount sets February to 29 in any year
 * divisible by 4 and never sets it back, so in such a year the other methods see 29 only after it
 * has run on the same instance. Frequencies are letter codes in proration and integers 1 to 6 for
 * the billing date.
 */
using System;
using System.Text;
using System.Data;

namespace ElreRia
{
    class CSProrate
    {
        /// <summary>
        /// These are month lengths by name, and only _DaysInFebruary is ever changed.
        /// </summary>
        private int _DaysInJanuary = 31;
        private int _DaysInFebruary = 28;
        private int _DaysInMarch = 31;
        private int _DaysInApril = 30;
        private int _DaysInMay = 31;
        private int _DaysInJune = 30;
        private int _DaysInJuly = 31;
        private int _DaysInAugust = 31;
        private int _DaysInSeptember = 30;
        private int _DaysInOctober = 31;
        private int _DaysInNovember = 30;
        private int _DaysInDecember = 31;
        public CSProrate()
        {
        }
        /// <summary>
        /// Returns firstPayment times numerator over denominator, rounded. The numerator counts
        /// days until the next billing day plus any later months of the cycle, and the denominator
        /// counts the days in the cycle. When today is the billing day, the full payment is
        /// returned whatever the branches computed.
        /// </summary>
        public int CalculateProRatedAmount(int firstPayment, int prorateType, int planID, string recurringFrequency)
        {
            int iAmount = firstPayment;
            System.DateTime today = System.DateTime.Now;
            int startDay = today.Day;
            int startMonth = today.Month;
            int startYear = today.Year;
            if ((startYear % 4) == 0) _DaysInFebruary = 29;
            int numerator = 30;
            int denominator = 30;
            int numbDaysInMonth = 30;
            int defaultDOM = 1;
            // A zero or negative setting falls back to day 1.
            if (CSGlobals.DefaultBillingDOM > 0)
            {
                defaultDOM = CSGlobals.DefaultBillingDOM;
            }
            else
            {
                defaultDOM = 1;
            }
            switch (startMonth)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    numbDaysInMonth = 31;
                    break;
                case 2:
                    // Feb
                    numbDaysInMonth = _DaysInFebruary;
                    break;
                default:
                    numbDaysInMonth = 30;
                    break;
            }
            // Branches that do not replace this month-length denominator keep it. For example,
            // prorateType other than 1 with a code other than N, Q, S or Y gives 30 over the month
            // length, so 3100 in a 31-day month becomes 3100/31*30+0.5 = 3000.5, returned as 3000.
            denominator = numbDaysInMonth;
            if (prorateType == 1 && recurringFrequency != "N")
            {
                ///this is prorating a member
                if (startDay < defaultDOM)
                {
                    numerator = defaultDOM - startDay;
                }
                else if (startDay > defaultDOM)
                {
                    numerator = numbDaysInMonth - startDay + defaultDOM;
                }
                // The helper gives 182 for S, 365 for Y, and the current month length for every
                // other code, Q included.
                denominator = GetNumberOfDaysInBillingCycle(startMonth, recurringFrequency);
            }
            else
            {
                if (recurringFrequency == "N")
                {
                    //lookup the plan dates
                    StringBuilder SQL = new StringBuilder();
                    // Plan dates are read as ints and converted by CSUtilities.MakeDateFromInt.
                    // The numerator counts whole days from now to the plan end, so a plan that has
                    // already ended gives a zero or negative amount.
                    SQL.Append("Select * from MembershipPlan Where PlanID");
                    SQL.Append(" = ");
                    SQL.Append(planID);
                    DataSet dsPlan = CSUtilities.GetDataSet("prorate plan",SQL.ToString());
                    if(dsPlan != null && dsPlan.Tables[0].Rows.Count >0)
                    {

                    int startDateInt = (int)dsPlan.Tables[0].Rows[0]["StartDate"];
                    int endDateInt = (int)dsPlan.Tables[0].Rows[0]["EndDate"];
                    // If either date is zero or less, the numerator stays 30 and the denominator
                    // stays the month length set above.
                    if(startDateInt > 0 && endDateInt > 0)
                        {
                            DateTime plan_start = CSUtilities.MakeDateFromInt(startDateInt);
                            DateTime plan_end = CSUtilities.MakeDateFromInt(endDateInt);
                            numerator = (plan_end - today).Days;
                            // Equal start and end dates give a zero denominator. The double
                            // division is then infinite or NaN, and C# does not specify the int
                            // that the cast yields.
                            denominator = (plan_end - plan_start).Days;
                        }
                    }
                    else
                    {
                        // No dataset or no row gives 30 over 30, which returns the full payment.
                        numerator = 30;
                        denominator = 30;
                    }
                }
                else if (recurringFrequency == "Q")
                {
                    // The numerator starts as the two following months, and the denominator is
                    // those plus this month; days until the billing day are then added. For
                    // example, April 10 with billing day 1 gives 31+30 = 61, denominator 91 and
                    // numerator 61+30-10+1 = 82, so 9100 becomes 8200.
                    switch (startMonth)
                    {
                        case 1:
                            numbDaysInMonth = _DaysInJanuary;
                            numerator = _DaysInFebruary + _DaysInMarch;
                            break;
                        case 2:
                            numbDaysInMonth = _DaysInFebruary;
                            numerator = _DaysInMarch + _DaysInApril;
                            break;
                        case 3:
                            numbDaysInMonth = _DaysInMarch;
                            numerator = _DaysInApril + _DaysInMay;
                            break;
                        case 4:
                            numbDaysInMonth = _DaysInApril;
                            numerator = _DaysInMay + _DaysInJune;
                            break;
                        case 5:
                            numbDaysInMonth = _DaysInMay;
                            numerator = _DaysInJune + _DaysInJuly;
                            break;
                        case 6:
                            numbDaysInMonth = _DaysInJune;
                            numerator = _DaysInJuly + _DaysInAugust;
                            break;
                        case 7:
                            numbDaysInMonth = _DaysInJuly;
                            numerator = _DaysInAugust + _DaysInSeptember;
                            break;
                        case 8:
                            numbDaysInMonth = _DaysInAugust;
                            numerator = _DaysInSeptember + _DaysInOctober;
                            break;
                        case 9:
                            numbDaysInMonth = _DaysInSeptember;
                            numerator = _DaysInOctober + _DaysInNovember;
                            break;
                        case 10:
                            numbDaysInMonth = _DaysInOctober;
                            numerator = _DaysInNovember + _DaysInDecember;
                            break;
                        case 11:
                            numbDaysInMonth = _DaysInNovember;
                            numerator = _DaysInDecember + _DaysInJanuary;
                            break;
                        case 12:
                            numbDaysInMonth = _DaysInDecember;
                            numerator = _DaysInJanuary + _DaysInFebruary;
                            break;
                        default:
                            numbDaysInMonth = 30;
                            numerator = 30;
                            break;
                    }
                    denominator = numbDaysInMonth + numerator;
                    if (startDay < defaultDOM)
                    {
                        numerator += defaultDOM - startDay;
                    }
                    else if (startDay > defaultDOM)
                    {
                        numerator = numerator + numbDaysInMonth - startDay + defaultDOM;
                    }
                }
                else if (recurringFrequency == "S")
                {
                    //182
                    denominator = 182;
                    // Past the billing day the month length cancels out, so day 15 with billing
                    // day 1 gives 182-15+1 = 168 out of 182.
                    if (startDay < defaultDOM)
                    {
                        numerator = 182 - numbDaysInMonth + (defaultDOM - startDay);
                    }
                    else if (startDay > defaultDOM)
                    {
                        numerator = 182 - numbDaysInMonth + (numbDaysInMonth - startDay) + defaultDOM;
                    }
                }
                else if (recurringFrequency == "Y")
                {
                    //365
                    denominator = 365;
                    // This branch has the same shape with 365, so day 15 with billing day 1 gives
                    // 351 out of 365.
                    if (startDay < defaultDOM)
                    {
                        numerator = 365 - numbDaysInMonth + (defaultDOM - startDay);
                    }
                    else if (startDay > defaultDOM)
                    {
                        numerator = 365 - numbDaysInMonth + (numbDaysInMonth - startDay) + defaultDOM;
                    }
                }
            }
            
            if (startDay == defaultDOM)
                return firstPayment;
            else
            {
                // Adding 0.5 and then casting rounds half up for non-negative results; negative
                // results are truncated toward zero after the shift.
                double dCalcAmount = firstPayment / (double)denominator;
                double num = numerator;
                dCalcAmount *= num;
                dCalcAmount += 0.5;
                iAmount = (int)dCalcAmount;
                return iAmount;
            }
        }
        /// <summary>
        /// paymentStarts picks the rule. A value of 1 gives the next billing day. A value of 2
        /// gives that day pushed a further 2, 5 or 11 months for frequencies 4, 5 and 6. A value of
        /// 0, or today being the billing day, steps forward by the frequency. Any other value
        /// returns today at midnight.
        /// </summary>
        public DateTime CalculateFirstBillingDate(int paymentStarts, int frequency, int memberID)
        {
            int DOM = CSGlobals.DefaultBillingDOM;
            // Only exactly 0 triggers the per-member lookup. A negative setting is used as it
            // stands and reaches DateTime, which rejects days below 1.
            if (DOM == 0)
            {
                DOM = CSBilling.GetBillingDOM(memberID);
            }
            int thisYear = System.DateTime.Today.Year;
            int thisMonth = System.DateTime.Today.Month;
            int today = System.DateTime.Today.Day;
            int numbDaysInMonth;
            int numbDaysInQuarter;
            // For example, today January 31 with billing day 30 moves to February, and
            // DateTime.DaysInMonth caps the day at 28, or 29 in a leap year. December wraps to
            // January of the next year.
            if (paymentStarts == 1 && today != DOM)
            {
                if (today > DOM)
                {
                    thisMonth = thisMonth + 1;
                    if (thisMonth > 12)
                    {
                        thisMonth = 1;
                        thisYear = thisYear + 1;
                    }
                }
                return new DateTime(thisYear, thisMonth, Math.Min(DOM, DateTime.DaysInMonth(thisYear, thisMonth)));
            }
            else if (paymentStarts == 2 && today != DOM)
            {
                //this one is different because the membership terms change
                //if its quarterly, the first one needs to be 2 months in the future....
                if (today > DOM)
                {
                    thisMonth = thisMonth + 1;
                }
                // For example, November 15 with billing day 1 and frequency 4 gives 11+1+2 = 14,
                // wrapped to February of the next year on day 1. The month can reach at most 24,
                // so one subtraction is always enough.
                if (frequency == 4)
                {
                    thisMonth = thisMonth + 2;
                }
                else if (frequency == 5)
                {
                    thisMonth = thisMonth + 5;
                }
                else if (frequency == 6)
                {
                    thisMonth = thisMonth + 11;
                }
                if (thisMonth > 12)
                {
                    thisMonth = thisMonth - 12;
                    thisYear = thisYear + 1;
                }
                return new DateTime(thisYear, thisMonth, Math.Min(DOM, DateTime.DaysInMonth(thisYear, thisMonth)));
            }
            else if (paymentStarts == 0 || today == DOM)
            {
                numbDaysInMonth = 30;
                numbDaysInQuarter = 90;
                switch (thisMonth)
                {
                    case 1:
                        numbDaysInMonth = _DaysInJanuary;
                        numbDaysInQuarter = _DaysInFebruary + _DaysInMarch;
                        break;
                    case 2:
                        numbDaysInMonth = _DaysInFebruary;
                        numbDaysInQuarter = _DaysInMarch + _DaysInApril;
                        break;
                    case 3:
                        numbDaysInMonth = _DaysInMarch;
                        numbDaysInQuarter = _DaysInApril + _DaysInMay;
                        break;
                    case 4:
                        numbDaysInMonth = _DaysInApril;
                        numbDaysInQuarter = _DaysInMay + _DaysInJune;
                        break;
                    case 5:
                        numbDaysInMonth = _DaysInMay;
                        numbDaysInQuarter = _DaysInJune + _DaysInJuly;
                        break;
                    case 6:
                        numbDaysInMonth = _DaysInJune;
                        numbDaysInQuarter = _DaysInJuly + _DaysInAugust;
                        break;
                    case 7:
                        numbDaysInMonth = _DaysInJuly;
                        numbDaysInQuarter = _DaysInAugust + _DaysInSeptember;
                        break;
                    case 8:
                        numbDaysInMonth = _DaysInAugust;
                        numbDaysInQuarter = _DaysInSeptember + _DaysInOctober;
                        break;
                    case 9:
                        numbDaysInMonth = _DaysInSeptember;
                        numbDaysInQuarter = _DaysInOctober + _DaysInNovember;
                        break;
                    case 10:
                        numbDaysInMonth = _DaysInOctober;
                        numbDaysInQuarter = _DaysInNovember + _DaysInDecember;
                        break;
                    case 11:
                        numbDaysInMonth = _DaysInNovember;
                        numbDaysInQuarter = _DaysInDecember + _DaysInJanuary;
                        break;
                    case 12:
                        numbDaysInMonth = _DaysInDecember;
                        numbDaysInQuarter = _DaysInJanuary + _DaysInFebruary;
                        break;
                    default:
                        numbDaysInMonth = 30;
                        numbDaysInQuarter = 30;
                        break;
                }
                // Frequency 1 adds a day and 2 adds a week. Frequencies 3 to 5 add 1, 3 or 6
                // months and land on the billing day. Frequency 6 adds 12 months but keeps the
                // one-day step, and unknown codes add one day.
                int numberDaysToAdd = 1;
                int monthsToAdd = 0;
                if (frequency == 1)
                {
                    numberDaysToAdd = 1;
                }
                else if (frequency == 2)
                {
                    numberDaysToAdd = 7;
                }
                else if (frequency == 3)
                {
                    numberDaysToAdd = 0;
                    monthsToAdd = 1;
                }
                else if (frequency == 4)
                {
                    numberDaysToAdd = 0;
                    monthsToAdd = 3;
                }
                else if (frequency == 5)
                {
                    monthsToAdd = 6;
                    numberDaysToAdd = 0;
                }
                else if (frequency == 6)
                {
                    monthsToAdd = 12;
                }
                int thisDay = today;
                if (numberDaysToAdd > 0) thisDay += numberDaysToAdd;
                else thisDay = DOM;
                thisMonth += monthsToAdd;
                // Overflow is judged against the starting month's length, so weekly from January
                // 28 gives 35, which is more than 31, and so February 4.
                if (thisDay > numbDaysInMonth)
                {
                    thisDay -= numbDaysInMonth;
                    thisMonth++;
                }
                while (thisMonth > 12)
                {
                    thisMonth -= 12;
                    thisYear++;
                }
                // Days are capped at 30 and February at 28, so this branch never returns a 31st or
                // a February 29.
                if (thisDay > 30) thisDay = 30;
                if (thisMonth == 2 && thisDay > 28)
                    thisDay = 28;
                return new DateTime(thisYear, thisMonth, thisDay);
            }
            else return new DateTime(thisYear, thisMonth, today);
        }
        /// <summary>
        /// Returns the month length for M and for unknown codes, 182 for S and 365 for Y, because
        /// the month length is added back to 182 or 365 minus itself.
        /// </summary>
        private int GetNumberOfDaysInBillingCycle(int month, string recurringFrequency)
        {
            int numbDaysInMonth = 31;
            int numbDaysInQuarter = 0;
            switch (month)
            {
                case 1:
                    numbDaysInMonth = _DaysInJanuary;
                    numbDaysInQuarter = _DaysInFebruary + _DaysInMarch;
                    break;
                case 2:
                    numbDaysInMonth = _DaysInFebruary;
                    numbDaysInQuarter = _DaysInMarch + _DaysInApril;
                    break;
                case 3:
                    numbDaysInMonth = _DaysInMarch;
                    numbDaysInQuarter = _DaysInApril + _DaysInMay;
                    break;
                case 4:
                    numbDaysInMonth = _DaysInApril;
                    numbDaysInQuarter = _DaysInMay + _DaysInJune;
                    break;
                case 5:
                    numbDaysInMonth = _DaysInMay;
                    numbDaysInQuarter = _DaysInJune + _DaysInJuly;
                    break;
                case 6:
                    numbDaysInMonth = _DaysInJune;
                    numbDaysInQuarter = _DaysInJuly + _DaysInAugust;
                    break;
                case 7:
                    numbDaysInMonth = _DaysInJuly;
                    numbDaysInQuarter = _DaysInAugust + _DaysInSeptember;
                    break;
                case 8:
                    numbDaysInMonth = _DaysInAugust;
                    numbDaysInQuarter = _DaysInSeptember + _DaysInOctober;
                    break;
                case 9:
                    numbDaysInMonth = _DaysInSeptember;
                    numbDaysInQuarter = _DaysInOctober + _DaysInNovember;
                    break;
                case 10:
                    numbDaysInMonth = _DaysInOctober;
                    numbDaysInQuarter = _DaysInNovember + _DaysInDecember;
                    break;
                case 11:
                    numbDaysInMonth = _DaysInNovember;
                    numbDaysInQuarter = _DaysInDecember + _DaysInJanuary;
                    break;
                case 12:
                    numbDaysInMonth = _DaysInDecember;
                    numbDaysInQuarter = _DaysInJanuary + _DaysInFebruary;
                    break;
                default:
                    numbDaysInMonth = 30;
                    numbDaysInQuarter = 30;
                    break;
            }
            if (recurringFrequency == "M")
            {
                numbDaysInQuarter = 0;
            }
            else if (recurringFrequency == "S")
            {
                numbDaysInQuarter = 182 - numbDaysInMonth;
            }
            else if (recurringFrequency == "Y")
            {
                numbDaysInQuarter = 365 - numbDaysInMonth;
            }
            else numbDaysInQuarter = 0;
            return numbDaysInMonth + numbDaysInQuarter;
        }

    }
}
