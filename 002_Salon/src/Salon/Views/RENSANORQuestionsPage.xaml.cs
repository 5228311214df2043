/*
 * Shows a list of yes/no screening questions for one service and reports the outcome to whichever
 * page subscribed to QuestionServiceEvent. The constructor builds the view model from the
 * questions and IDs. SetQuestionChildData then creates one card per question, and each card's
 * switch writes straight back into that question's CheckYesOrNO flag. When Next is pressed, the
 * page scans those flags. Any yes is posted through the view model and, on success, the page pops
 * itself and raises the event with AnsweredQuestion true; all no follows the skip path, which pops
 * and raises the event with AnsweredQuestion false.
 */
using System;
using System.Linq;
using Salon.Controls;
using Salon.Services;
using Salon.Models;
using Xamarin.Forms;
using Salon.ViewModels;
using System.Collections.Generic;

namespace Salon.Views
{
    public partial class RENSANORQuestionsPage : ContentPage
    {
        /// <summary>
        /// Holds the questions that the switches change and the Next handler reads; created once in
        /// the constructor and also used as BindingContext.
        /// </summary>
        RENSANORQuestionsPageViewModel viewModel;
        /// <summary>
        /// Recomputed on every Next click; true when at least one question is switched on.
        /// </summary>
        bool AnsweredYes;

        public RENSANORQuestionsPage(List<RENSANORQuestionsServiceList> questions, string SalonID, string ServiceID, string Date)
        {
            // Any failure during setup, such as a missing resource or setting, is shown as an
            // error alert instead of escaping to the code that created the page.
            try
            {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);

                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                ButtonSubmit.Clicked += HandleNextButton_Clicked;

                // The view model must exist before SetQuestionChildData runs, because the rows are
                // built from viewModel.Question.ListItemQuestion.
                BindingContext = viewModel = new RENSANORQuestionsPageViewModel(questions, SalonID, ServiceID, Date);

                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);

                // Rows are created in code once, at construction; later changes to the question
                // list are not reflected on screen.
                StackQuestion.Children.Add(SetQuestionChildData());
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        async void HandleNextButton_Clicked(object sender, EventArgs e)
        {
            AnsweredYes = false;
            // Stops at the first question answered yes; for flags no, yes, no, AnsweredYes becomes
            // true at the second item.
            foreach (var item in viewModel.Question.ListItemQuestion)
            {
                if (item.CheckYesOrNO == true)
                {
                    AnsweredYes = true;
                    break;
                }
            }

            if (AnsweredYes)
            {
                RENSANORDialogs.ShowLoading();
                // Only reached when some answer is yes; the view model sends the answers and
                // returns a response carrying NoInternet, IsSuccess and Message.
                RENSANORPostQuestionResponse response = await viewModel.RecordWrongQuestionMarkedrAsync();
                RENSANORDialogs.HideLoading();

                if (response.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (response.IsSuccess)
                {
                    // The page removes itself without animation before raising the event, so the
                    // subscriber acts from the page underneath.
                    await Navigation.PopAsync(false);
                    RENSANORDialogs.ShowErrorAlert(RENSANORConstants.kMsgMarkedQuestion);

                    QuestionServiceArgs vm = new QuestionServiceArgs() { VisitedSkinTestPage = true, AnsweredQuestion = true, ServiceID = viewModel.Question.ServiceID };
                    // AnsweredQuestion true tells the subscriber that at least one question was
                    // answered yes.
                    QuestionServiceEvent(this, vm);

                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(response.Message);
                }
            }
            else
            {
                // With every answer no, the flow is the same as skipping; null sender and args are
                // fine because the skip handler uses neither.
                HandleSKIPButton_Clicked(null, null);
            }
        }

        async void HandleSKIPButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync(false);
            // AnsweredQuestion false lets the subscriber continue booking, and VisitedSkinTestPage
            // true records that the questions were shown.
            QuestionServiceArgs vm = new QuestionServiceArgs() { VisitedSkinTestPage = true, AnsweredQuestion = false, ServiceID = viewModel.Question.ServiceID };
            QuestionServiceEvent(this, vm);
        }

        /// <summary>
        /// Returns a vertical stack of white rounded cards, one per question in list order, each
        /// holding the question text and a CustomSwitch initialised from that question's current
        /// CheckYesOrNO value.
        /// </summary>
        public StackLayout SetQuestionChildData()
        {
            var mainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0)
            };

			Color lineColor = (Color)Application.Current.Resources["LineColor"];
			Color itemTintColor = (Color)Application.Current.Resources["PinkColor"];
            Color textColor = Color.FromHex(App.AppSettings.TextColor);

            for (int i = 0; i < viewModel.Question.ListItemQuestion.Count; i++)
            {
                var ServiceQuestion = viewModel.Question.ListItemQuestion.ElementAt(i);
                var stack = new Frame
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = 6,
                    HasShadow = false,
                    BackgroundColor = (Color)Application.Current.Resources["WhiteColor"],
                    Margin = new Thickness(15, 5, 15, 5),
                    Padding = new Thickness(10, 10, 10, 10),
                    IsClippedToBounds = true
                };

                var item = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0)
                };

                // The Yes and No column headings are added once, above the first card, and only
                // when the list has at least one question; an empty list yields an empty stack.
                if (i == 0)
                {
                    var labelContraindication1 = new Label
                    {
                        Text = "No",
                        TextColor = textColor,
                        HorizontalOptions = LayoutOptions.End,
                        HorizontalTextAlignment = TextAlignment.End,
                        FontSize = 13
                    };

                    var labelContraindication = new Label
                    {
                        Text = "Yes",
                        TextColor = textColor,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        HorizontalTextAlignment = TextAlignment.Start,
                        FontSize = 13
                    };

                    // The fixed width and right margin keep the headings roughly above the switch
                    // column of the cards.
                    var StackTxt = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        Padding = 0,
                        Margin = new Thickness(0, 0, 35, 0),
                        WidthRequest = 60,
                        Orientation = StackOrientation.Horizontal
                    };
                    StackTxt.Children.Add(labelContraindication);
                    StackTxt.Children.Add(labelContraindication1);
                    mainStack.Children.Add(StackTxt);
                }
                var labelContraindication2 = new Label
                {
                    Text = ServiceQuestion.Question,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromHex(App.AppSettings.HighlightTextColor),
                    FontSize = 15
                };

                var switch1 = new CustomSwitch(ServiceQuestion.CheckYesOrNO)
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 80,
                    BoxSize = 100,
                    BoxTintColor = Color.FromHex(App.AppSettings.CheckBoxTintColor)
                };

                // The lambda captures this iteration's ServiceQuestion, so each switch updates
                // only its own question; the Next handler later reads these values.
                switch1.Toggled += (sender, e) =>
                {
                    CustomSwitch toggledSwitch = (CustomSwitch)sender;
                    ServiceQuestion.CheckYesOrNO = toggledSwitch.IsToggled;
                };

                item.Children.Add(labelContraindication2);
                item.Children.Add(switch1);
                stack.Content = item;
                mainStack.Children.Add(stack);
            }
            return mainStack;
        }
        /// <summary>
        /// Raised with a QuestionServiceArgs instance as the EventArgs, which subscribers cast back
        /// to that type.
        /// </summary>
        public event EventHandler QuestionServiceEvent;
    }

    /// <summary>
    /// Carries the outcome of the question page: whether it was shown, whether any answer was yes,
    /// and which service it concerns.
    /// </summary>
    public class QuestionServiceArgs : EventArgs
    {
        public bool VisitedSkinTestPage { get; set; }
        public bool AnsweredQuestion { get; set; }
        public string ServiceID { get; set; }
    }
}
