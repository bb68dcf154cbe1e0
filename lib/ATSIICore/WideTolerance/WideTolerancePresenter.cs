namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// Shows the model's range and value in the view and writes the user's changes back to the model.
    /// </summary>
    public class WideTolerancePresenter
    {
        private readonly IWideToleranceView m_view;
        private readonly WideToleranceModel m_model;

        public WideTolerancePresenter(IWideToleranceView view, WideToleranceModel model)
        {
            m_view = view;
            m_model = model;

            m_view.SetMinValue(m_model.MinValue);
            m_view.SetMaxValue(m_model.MaxValue);
            m_view.SetValue(m_model.Value);
            m_view.ValueUpdated += OnValueUpdated;
        }

        private void OnValueUpdated()
        {
            m_model.Value = m_view.GetValue();
            m_view.SetValue(m_model.Value);
        }
    }
}
