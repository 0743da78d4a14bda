// Stand-in for the company's OpenID Connect sign-in server (a sign-in service is not rebuilt):
// oauth2-mock-server on localhost, signing in the person named by SIGNIN_USER (default alice)
// without asking. SIGNIN_PORT sets the port (default 5446).
const { OAuth2Server, Events } = require('oauth2-mock-server');

const user = process.env.SIGNIN_USER || 'alice';
const port = Number(process.env.SIGNIN_PORT || 5446);

(async () => {
  const server = new OAuth2Server();
  await server.issuer.keys.generate('RS256');
  server.service.on(Events.BeforeTokenSigning, (token) => {
    token.payload.sub = user;
    token.payload.preferred_username = user;
  });
  server.service.on(Events.BeforeUserinfo, (userInfoResponse) => {
    userInfoResponse.body = { sub: user, preferred_username: user };
  });
  await server.start(port, 'localhost');
  console.log(`[sign-in] ${server.issuer.url} signs in ${user}`);
})();
