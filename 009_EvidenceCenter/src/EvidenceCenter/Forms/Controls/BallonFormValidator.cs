/*
 * Checks a form's input against an ordered list of rules and points the user at the first failure
 * with an error balloon. Each rule pairs a control with a no-argument check, a caption and a
 * message text. Rules from the constructors and from AddValidationRule are kept in insertion
 * order. Validate runs the checks in that order and stops at the first one that returns false. It
 * can also show that rule's balloon through the static ShowErrorBallonValidationMessage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace EvidenceCenter.Forms.Controls
{
    internal class BallonFormValidator
    {
        /// <summary>
        /// Validate tries the rules in this order, so when several rules fail at once, the one
        /// added first is reported.
        /// </summary>
        private readonly List<ValidationRule> ValidationRules = new List<ValidationRule>();

        /// <summary>
        /// Every validator instance and every direct call of ShowErrorBallonValidationMessage share
        /// this one tooltip, so a new balloon replaces the title and text of an earlier one;
        /// balloons close after 5000 ms.
        /// </summary>
        private static readonly ToolTip ToolTip = new ToolTip
        {
            IsBalloon = true,
            ToolTipIcon = ToolTipIcon.Error,
            AutoPopDelay = 5000
        };

        public BallonFormValidator(params ValidationRule[] rules)
        {
            ValidationRules.AddRange(rules);
        }

        public BallonFormValidator(IEnumerable<ValidationRule> rules)
        {
            ValidationRules.AddRange(rules);
        }

        public ValidationRule AddValidationRule<T>(T validationControl, Func<bool> validation, string errorMessageCaption, string errorMessageText) where T : Control
        {
            ValidationRule rule = ValidationRule.Create(
                validationControl,
                validation,
                errorMessageCaption,
                errorMessageText);
            return AddValidationRule(rule);
        }

        /// <summary>
        /// When the rule runs, the predicate receives validationControl itself, so it reads the
        /// control's state at Validate time rather than at registration.
        /// </summary>
        public ValidationRule AddValidationRule<T>(T validationControl, Predicate<T> validation, string errorMessageCaption,
            string errorMessageText) where T : Control
        {
            ValidationRule rule = ValidationRule.Create(
                validationControl,
                validation,
                errorMessageCaption,
                errorMessageText);
            return AddValidationRule(rule);
        }

        public ValidationRule AddValidationRule(ValidationRule validationRule)
        {
            ValidationRules.Add(validationRule);
            // The rule is returned so callers can keep it and compare it with what Validate
            // returns.
            return validationRule;
        }
        
        [CanBeNull]
        public ValidationRule Validate(bool showBalloon)
        {
            foreach (var rule in ValidationRules)
            {
                if (!rule.Validation.Invoke())
                {
                    if (showBalloon)
                    {
                        ShowErrorBallonValidationMessage(rule.ValidationControl, rule.ErrorMessageCaption, rule.ErrorMessageText);
                    }
                    
                    return rule;
                }
            }

            return null;
        }

        public static void ShowErrorBallonValidationMessage(Control control, string errorMessageCaption, string errorMessageText)
        {
            // The tip is first shown empty for zero milliseconds on the control, then the title is
            // set, and only then is the message shown at the computed point.
            ToolTip.Show(string.Empty, control, 0);
            ToolTip.ToolTipTitle = errorMessageCaption;

            var locationPoint = GetPointOfControl(control);
            ToolTip.Show(errorMessageText, control, locationPoint);
        }

        private static Point GetPointOfControl(Control control)
        {
            // Anchors the balloon 5 px inside the right edge. A control taller than 40 px gets it
            // 40 px below the top, and a shorter one gets it at the bottom. For a 100 x 60 client
            // area the point is (95, 40); for 100 x 20 it is (95, 20).
            if (control.Height > 40)
            {
                return new Point(control.ClientRectangle.Right - 5, control.ClientRectangle.Top + 40);
            }
            return new Point(control.ClientRectangle.Right - 5, control.ClientRectangle.Bottom);
        }
    }

    
	public class ValidationRule
	{
		public readonly Control ValidationControl;
		public readonly Func<bool> Validation;
		public readonly string ErrorMessageCaption;
		public readonly string ErrorMessageText;

        public static ValidationRule Create<T>(T validationControl, Predicate<T> validation, string errorMessageCaption, string errorMessageText) where T : Control
        {
            // Wraps the typed predicate in a closure over the control, so every rule stores the
            // same Func<bool> shape.
            return new ValidationRule(validationControl, () => validation(validationControl), errorMessageCaption, errorMessageText);
        }

        public static ValidationRule Create<T>(T validationControl, Func<bool> validation, string errorMessageCaption, string errorMessageText) where T : Control
        {
            return new ValidationRule(validationControl, validation, errorMessageCaption, errorMessageText);
        }

        /// <summary>
        /// Private so rules are built only through Create; all fields are readonly, so a rule never
        /// changes after construction.
        /// </summary>
        private ValidationRule(Control validationControl, Func<bool> validation, string errorMessageCaption, string errorMessageText)
        {
            ValidationControl = validationControl;
            Validation = validation;
            ErrorMessageCaption = errorMessageCaption;
            ErrorMessageText = errorMessageText;
        }
    }
}
