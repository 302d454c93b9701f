/*
 * Contract for fetching a questionnaire by id, with failure carried in the result.
 */
using FluentResults;

namespace gardenor.lims.questionnaire.Questionnaire;

public interface IQuestionnaireAppService
{
    Task<Result<QuestionnaireDto>> GetAsync(Guid id);
}
