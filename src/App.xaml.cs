namespace Okapi {
    public partial class App : System.Windows.Application {
    }
}
