/*
 * Renders a questionnaire widget. InvokeAsync stores the given questionnaire id and answer string
 * in the component's view model, loads the questionnaire through the application service, and
 * collects the ids of its questions. It then passes that model to a Razor view at a fixed path.
 * The Widget attribute attaches a script file to every page that uses the widget.
 */
namespace gardenor.lims.questionnaire.Web.Shared.Components.Questionnaire
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
    using Volo.Abp.AspNetCore.Mvc;
    using gardenor.lims.questionnaire;
    using gardenor.lims.questionnaire.Questionnaire;

    [Widget(
        ScriptFiles = new[] { "/Components/Questionnaire/Index.js" }
    )]
    public class QuestionnaireWidgetViewComponent : AbpViewComponent
    {
        private readonly IQuestionnaireAppService QuestionnaireAppService;
        public QuestionnaireComponentViewModel QuestionnaireComponentViewModel { get; set; } = new QuestionnaireComponentViewModel();
        public QuestionnaireWidgetViewComponent(IQuestionnaireAppService questionnaireAppService)
        {
            QuestionnaireAppService = questionnaireAppService;
        }

        public async Task<IViewComponentResult> InvokeAsync(Guid questionnaireId, string answer)
        {
            QuestionnaireComponentViewModel.Answer = answer;
            QuestionnaireComponentViewModel.QuestionnaireId = questionnaireId;
            var questionnaire = (await QuestionnaireAppService.GetAsync(questionnaireId)).ValueOrDefault;
            // A missing questionnaire or a null question list gives an empty list, so QuestionIds
            // is never null after this call.
            QuestionnaireComponentViewModel.QuestionIds = questionnaire?.Questions?.Select(x => x.QuestionId).ToList() ?? new List<Guid>();
            // The view is named by its full path, not found by the default view-component lookup.
            return View("~/Components/Questionnaire/Default.cshtml", QuestionnaireComponentViewModel);
        }
    }
    public class QuestionnaireComponentViewModel
    {
        public List<Guid> QuestionIds { get; set; }
        public string Answer { get; set; }
        public Guid QuestionnaireId { get; set; }
    }

}
