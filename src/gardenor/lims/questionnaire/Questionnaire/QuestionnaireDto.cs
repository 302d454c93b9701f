/*
 * A questionnaire is just an ordered list of question ids.
 */
namespace gardenor.lims.questionnaire.Questionnaire;

public class QuestionnaireDto
{
    public List<QuestionDto> Questions { get; set; }
}

public class QuestionDto
{
    public Guid QuestionId { get; set; }
}
