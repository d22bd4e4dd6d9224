/*
 * A base class for presenters that shows presentation-model exceptions through an error
 * visualizer.
 */
using System;
using EllaLin.Platform.SharePoint.ExceptionHandling;

namespace EllaLin.Platform.SharePoint.MVP
{
    public class PresenterBase
    {
        private IErrorVisualizer _ErrorVisualizer;

        public PresenterBase(IErrorVisualizer errorVisualizer)
        {
            // Fails fast here, so a presenter always starts with a visualizer.
            if (errorVisualizer == null)
            {
                throw new ArgumentNullException("errorVisualizer");
            }

            this.ErrorVisualizer = errorVisualizer;
        }
      
        protected IErrorVisualizer ErrorVisualizer
        {
            get { return _ErrorVisualizer; }
            set { _ErrorVisualizer = value; }
        }
       
        /// <summary>
        /// The protected setter can set the visualizer to null later, so this checks before it
        /// shows the message. The method always returns true, which marks the exception as handled.
        /// </summary>
        protected virtual bool HandlePresentationModelException(Exception ex)
        {
            if (ErrorVisualizer != null)
            {
                ErrorVisualizer.ShowErrorMessage(ex.Message);
            }

            return true;
        }
    }
}
