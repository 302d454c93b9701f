/*
 * Declares an ABP module that adds no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace gardenor.lims.questionnaire;

public class questionnaireApplicationContractsModule : AbpModule
{
}
