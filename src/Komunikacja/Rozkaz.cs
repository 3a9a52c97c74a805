namespace SR300.Komunikacja
{
    class Rozkaz
    {
        /// <summary>
        /// Values are implicit and sequential from 0, e.g. COM_END_TRANSMISSION = 2 and
        /// COM_DATA_INCORRECT = 32. They are compared as int with the command code received from
        /// the controller, so inserting or reordering members changes the wire codes.
        /// </summary>
        public enum ROZKAZY
        {
            COM_NONE = 0,                           //	Brak                                                                        |	|, |
            COM_START_TRANSMISSION,                 //	Rozpoczęcie transmisji	                                                    |, |
            COM_END_TRANSMISSION,                   //	Zakończenie transmisji	                                                    |, |
            COM_GET_VERSION,                        //	Odpytanie o kod wersji + podwersja	                                        |	|, |
            COM_INIT_ERASE_FLASH,                   //	Rozkaz inicjacji kasowania FLASH                                            |, |
            COM_GET_DATA_STRUCTURE_INPUT,           //	Odpytanie o Strukturę Danych Wejść	                                        |, |
            COM_SET_DATA_STRUCTURE_INPUT,           //	Ustawienie Struktury Danych Wejść	                                        |, |
            COM_GET_DATA_STRUCTURE_OUTPUT,          //	Odpytanie o Strukturę Danych Wyjść	                                        |, |
            COM_SET_DATA_STRUCTURE_OUTPUT,          //	Ustawienie Struktury Danych Wyjść	                                        |, |
            COM_GET_DATA_STRUCTURE_CONFIG,          //	Odpytanie o Strukturę Konfiguracji	                                        |, |
            COM_SET_DATA_STRUCTURE_CONFIG,          //	Ustawienie Struktury Konfiguracji	                                        |, |
            COM_GET_DATA_STRUCTURE_HARMONOGRAM_1,   //	Odpytanie o Strukturę Harmonogramu 1(pojedyncza zone)                       |, |
            COM_SET_DATA_STRUCTURE_HARMONOGRAM_1,   //	Ustawienie Struktury Harmonogramu 1	                                        |, |
            COM_GET_DATA_STRUCTURE_HARMONOGRAM_2,   //	Odpytanie o Strukturę Harmonogramu 2	                                    |, |	
            COM_SET_DATA_STRUCTURE_HARMONOGRAM_2,   //	Ustawienie Struktury Harmonogramu 2	                                        |, |
            COM_GET_DATA_STRUCTURE_HARMONOGRAM_3,   //	Odpytanie o Strukturę Harmonogramu 3	                                    |, |
            COM_SET_DATA_STRUCTURE_HARMONOGRAM_3,   //	Ustawienie Struktury Harmonogramu 3	                                        |, |
            COM_GET_DATA_STRUCTURE_HARMONOGRAM_4,   //	Odpytanie o Strukturę Harmonogramu 4	                                    |, |
            COM_SET_DATA_STRUCTURE_HARMONOGRAM_4,   //	Ustawienie Struktury Harmonogramu 4	                                        |, |
            COM_GET_DATA_STRUCTURE_SET_TIME_AND_DATA,//	Odpytanie o Strukturę Ustawienia Czasu i Daty	                            |, |
            COM_SET_DATA_STRUCTURE_SET_TIME_AND_DATA,//	Ustawienie Struktury Ustawienia Czasu i Daty	                            |, |
            /// <summary>
            /// Here SET comes before GET, unlike the pairs above. Keep this order, because the code
            /// values depend on it.
            /// </summary>
            COM_SET_DATA_OWNER,                     //	Zapisanie informacji o Właścicielu Urządzenia	                            |, |
            COM_GET_DATA_OWNER,                     //	Odczytanie informacji o Właścicielu Urządzenia	                            |, |
            COM_GET_DATA_INPUTS_ACTUAL_STATES,      //	Odpytanie o aktualny stan wejść	                                            |, |
            COM_SET_DATA_INPUTS_ACTUAL_STATES,      //	Ustawienie stanu wy/wej -> tylko w Trybie Bezpośrednim	                    |, |
            COM_GET_DATA_OUTPUTS_ACTUAL_STATES,     //	Odpytanie o aktualny stan wyjść	
            COM_SET_DATA_OUTPUTS_ACTUAL_STATES,     //	Ustawienie stanu wy/wej -> tylko w Trybie Bezpośrednim	                    |, |
            COM_SET_ZONES_EVENTS,                   //	Inicjacja rejestracji zdarzeń na strefach	                                |, |
            COM_GET_LOGS,                           //	Odczytanie logów na żądanie	                                                |, |
            COM_CLEAR_LOGS,                         //	Wyczyszczenie logów	                                                        |, |
            COM_CLEAR_CONFIGURATION,                //	Wyczyszczenie konfiguracji -> fabryczne ustawienie    	                    |, |
            COM_REINITIALIZATION_LOGIC,             //	Ponowna inicjacja logik	                                                    |, |
            COM_DATA_INCORRECT                      //	bieżace dane są nieprawidłowe, należy odczytać konfigurację z pamięci FLASH | ,| 
        }
    }
}
