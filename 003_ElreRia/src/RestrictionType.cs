namespace ElreRia
{
	/// <summary>
	/// MembershipPlanRestrictions.TypeOfRestriction values that limit visits. Together they are the
	/// visit-limited set the rest of the program uses (6, 8, 9, 10, 11).
	/// </summary>
	public enum RestrictionType
	{
		CLUB_VISIT_RESTRICTION = 6,
		PAIR_VISIT_RESTRICTION = 8,
		POOL_VISIT_RESTRICTION = 9,
		POOL_DAILY_VISIT_RESTRICTION = 10,
		DAILY_VISIT_RESTRICTION = 11,
		CLUB_DAILY_VISIT_RESTRICTION = 11
	}
}
