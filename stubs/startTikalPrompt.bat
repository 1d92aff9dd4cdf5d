@echo off
rem Stand-in for the Okapi Framework's startTikalPrompt.bat, which Okapi's Run starts.
rem It is not Tikal: it shows what it was given, converts nothing and runs no Tikal command.
echo Source language: %1
echo Target language: %2
echo File: %~3
if exist "%~3" (echo The file exists.) else (echo The file does not exist.)
pause
