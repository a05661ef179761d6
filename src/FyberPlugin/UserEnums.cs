/*
 * Enums of user profile attributes: connection type, education, ethnicity, gender, marital status
 * and sexual orientation.
 */
namespace FyberPlugin
{
    public enum UserConnection
    {
        /// <summary>
        /// Members are lower-case with underscores, so Enum.ToString yields strings such as
        /// "three_g" or "high_school" as written.
        /// </summary>
        wifi,
        three_g,
    }

    public enum UserEducation
    {
        /// <summary>
        /// Education has both other (0) and none (1), so default(UserEducation) is other, not none.
        /// </summary>
        other,
        none,
        high_school,
        in_college,
        some_college,
        associates,
        bachelors,
        masters,
        doctorate,
    }

    public enum UserEthnicity
    {
        asian,
        black,
        hispanic,
        indian,
        middle_eastern,
        native_american,
        pacific_islander,
        white,
        other,
    }

    public enum UserGender
    {
        male,
        female,
        other,
    }

    public enum UserMaritalStatus
    {
        single,
        relationship,
        married,
        divorced,
        engaged,
    }

    public enum UserSexualOrientation
    {
        straight,
        bisexual,
        gay,
        unknown,
    }
}
