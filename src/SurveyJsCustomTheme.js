var SurveyJsCustomTheme = {
    cssVariables: {
        "--sjs-primary-backcolor": "#1b6ec2",
        "--sjs-general-backcolor-dim": "#ffffff"
    }
};
