/*
 * Declares an empty class with no members or behavior.
 */
namespace gardenor.lims.questionnaire.Localization;

public class questionnaireResource
{
}
