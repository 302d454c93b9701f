$(function () {
    var survey = new Survey.Model({
        elements: Ids.map(function (id) { return { type: "text", name: id }; })
    });
    survey.applyTheme(SurveyJsCustomTheme);
    var answer = $("#answer").val();
    if (answer) {
        survey.data = JSON.parse(answer);
    }
    survey.onComplete.add(function (sender) {
        $("#answer").val(JSON.stringify(sender.data));
    });
    $("#surveyElement").Survey({ model: survey });
});
